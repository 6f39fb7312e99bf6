/*
 * Reacts to one network error or network log notification by driving the operation tab's live
 * display through its WcfCtl channel and by updating the main window. MutexMessage is held for the
 * whole run. The handler finds the first OperationTabItem, takes alarm exclusion control, and then
 * branches on NetworkErrorInfo. Depending on the status it sends restart, mute, fisheye, cropping,
 * person-counting or cipher-key notifications, tracks HDD-sleep recorders and SD-record state, or
 * stops areas. Afterwards it clears the equipment's wait flag under Mutex and, based on MessageId,
 * shows a popup and sets camera icons. The finally block releases the lock if it is still held and
 * ends the exclusion control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// ハードウェア障害/ネットワーク障害/ネットワークログ通知のイベント制御
    /// </summary>
    public partial class AlarmEventControl
    {
        /// <summary>
        /// ネットワーク障害/ネットワークログ通知イベントハンドラ処理
        /// </summary>
        /// <param name="e">ネットワーク障害/ネットワークログ通知クラス</param>
        public void NetworkErrorEventHandler(NetworkErrorEventArgs e)
        {
            // Declared before the try so the finally block can see whether a tab was found. It
            // stays null when e is null, and in that case no end-of-exclusion notice is sent.
            OperationTabItem opeTab = null;
            // Records whether MutexMessage is held, so the finally block releases it only when the
            // try was left without the normal release, for example by an exception.
            bool messageLocked = false;
            try
            {
                APLog.PrintEx("ASM300", APLog.LogLevel.Print, "Start");

                // 事前処理
                AsmMutex.WaitMutex(AsmMutex.MutexMessage, -1);
                messageLocked = true;

                // A null argument skips all handling. The lock is still taken and released, and no
                // exclusion control is acquired or ended.
                if (e != null)
                {
                    // All four identifiers are logged before any branch runs, so the event's
                    // contents are in the log even if a later step throws.
                    APLog.PrintEx("ASM300", APLog.LogLevel.Print, "EquipmentId=" + e.EquipmentId + ", CameraId=" + e.CameraId + ", ErrInfo=" + e.NetworkErrorInfo + ", MessageId=" + e.MessageId);

                    //メインホームの画面にネットワーク障害アイコンを表示
                    //--画面初期表示時は「詳細」タブが取得できないことがあるため、チェックする
                    foreach (var item in _masterWindow.Tab_Dragablez.Items)
                    {
                        // Only the first OperationTabItem among the tab items is used, and the
                        // loop stops there; any later one is ignored.
                        if (item is OperationTabItem)
                        {
                            opeTab = item as OperationTabItem;
                            break;
                        }
                    }

                    // The branches below reach the live display through
                    // opeTab.OperationTabItemContent.LiveIPAssist.WcfCtl, so every link in that
                    // chain must exist before exclusion control is taken.
                    if (opeTab == null || opeTab.OperationTabItemContent == null || opeTab.OperationTabItemContent.LiveIPAssist == null || opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl == null)
                    {
                        APLog.PrintEx("ASM300", APLog.LogLevel.Print, "画面生成前の為、処理なし");
                        // This early return skips the release at the end of the try. MutexMessage
                        // is released here and the flag cleared, so the finally block does not
                        // release it again. The finally block still runs, but it sends
                        // nothing because one of these references is null.
                        AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                        messageLocked = false;
                        return;
                    }

                    // 事前処理
                    ExclusionControlManage.Instance.GetExclusionControl(ConstantManager.CallControls.Alarm, opeTab.OperationTabItemContent);

                    //HealthCheckOK
                    if (e.NetworkErrorInfo == NetworkErrorStatus.HealthCheckOk)
                    {
                        // HealthCheckOk and HealthCheckNg are handled in a chain of their own, so
                        // the same event also passes through the status chain below. With
                        // ApplicationExecutionStatus 0, an OK status then reaches the
                        // restart-no-good branch and an NG status reaches StopArea.
                        APLog.RnoteOverOPE("HealthCheckOk");
                        //v7.0 ネットワークマイク対応（MicIdとCameraIdを対応づける）
                        //v7.0 ネットワークマイク対応 HealthCheckOK/NGが発生した検知装置Listを作る（MIC⇒CAMのみでよい）
                        //    （CAM自身⇒の場合は、状態表示しないため）
                        //    「WINDOWのアイコンがMIC状態を示しているものは、カメラの状態表示しない！
                        //--変更点---
                        //（NTYには、カメラ２４CH＋MIC６４CH＋EQ３２CHのIPアドレスを指定）
                        //（NTYの対象検知装置がMICの場合は、MIC-ID⇒CAM-IDに変換して処理　LIVE、MAP系の通知判断処理もCAM-IDに変換して処理）
                        //LIVEへイベント伝播するため、以下でOK
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.HealthCheckNty(SvHealthCheckNtyData.HealthCheckSetType.HealthCheckOk, e.EquipmentId);

                        //LIVE1～4でHealthCheckStateに変化があった場合、改めてイベントハンドラを呼ぶ
                        _masterWindow.Live1TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live2TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live3TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live4TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                    }
                    //HealthCheckNG
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.HealthCheckNg)
                    {
                        // Same sequence as the OK branch but with the NG set type. WcfCtl is
                        // notified first, then each live tab 1 to 4 that exists handles the same
                        // event args itself. A live tab item that is null is skipped by the
                        // null-conditional.
                        APLog.RnoteOverOPE("HealthCheckNG");

                        //v7.0 ネットワークマイク対応（MicIdとCameraIdを対応づける）
                        //v7.0 ネットワークマイク対応 HealthCheckOK/NGが発生した検知装置Listを作る（MIC⇒CAMのみでよい）
                        //--変更点---
                        //（NTYには、カメラ２４CH＋MIC６４CH＋EQ３２CHのIPアドレスを指定）
                        //（NTYの対象検知装置がMICの場合は、MIC-ID⇒CAM-IDに変換して処理　LIVE、MAP系の通知判断処理もCAM-IDに変換して処理）
                        //LIVEへイベント伝播するため、以下でOK
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.HealthCheckNty(SvHealthCheckNtyData.HealthCheckSetType.HealthCheckNg, e.EquipmentId);

                        //LIVE1～4でHealthCheckStateに変化があった場合、改めてイベントハンドラを呼ぶ
                        _masterWindow.Live1TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live2TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live3TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);
                        _masterWindow.Live4TabItem?.LiveTabItemContent.NetworkErrorEventHandlerLive(e);

                    }

                    //ActiveXError
                    if (e.NetworkErrorInfo == NetworkErrorStatus.ActiveXError)
                    {
                        // Every ActiveXError sends DelAndRestartNty for the reported equipment and
                        // camera, followed by a MuteAll audio notice.
                        APLog.RnoteOverOPE("ActivexError");

                        //ActiveX再生成
                        APLog.PrintEx("ASM300", APLog.LogLevel.Print, "Restart " + e.NetworkErrorInfo.ToString());
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.DelAndRestartNty(e.EquipmentId,e.CameraId);

                        // Every MuteAll call in this handler passes the parameter "0".
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.MuteAll, "0");
                    }
                    //ActiveXStateMissmatchError
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.ActiveXStateMissmatchError)
                    {
                        // While a display sequence timer exists and is enabled, this method sends
                        // neither restart nor mute and only sets _sequenceRegeneration. Otherwise
                        // it restarts and mutes exactly as for ActiveXError.
                        APLog.RnoteOverOPE("ActiveXStateMissmatchError");

                        //SequenceＯＮ中の場合は、ActiveX再生成時にもシーケンス再開処理時と同様の
                        //再実行フラグをON
                        if (opeTab.OperationTabItemContent.displayControl.SequenceTimer != null
                            &&
                            opeTab.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
                        {
                            _contentData._sequenceRegeneration = true;
                        }
                        else
                        {
                            //ActiveX再生成
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.DelAndRestartNty(e.EquipmentId,e.CameraId);

                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.MuteAll, "0");
                        }
                    }
                    //FishEyeReceiveError
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.FishEyeReceiveError)
                    {
                        // The only response is CuController_selectModeChange with three false
                        // arguments. This is the same call made for CameraUIdNg and UidNg in the
                        // ApplicationExecutionStatus branch.
                        APLog.RnoteOverOPE("FishEyeReceiveError");
                        //魚眼通信異常も毎回異常通知される。当該機器が元に戻ったことをトリガーにCU950再描画
                        opeTab.OperationTabItemContent.cu950Control.CuController_selectModeChange(false, false, false);
                    }

                    //ResolutionChg or ResolutionSetChg
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.ResolutionChg ||
                             e.NetworkErrorInfo == NetworkErrorStatus.ResolutionSetChg)
                    {
                        // Both resolution statuses are handled alike, in this order: the fisheye
                        // resolution notice, stopping the focused area's audio if it shows the
                        // reported camera, resending visibility settings, cropping, and
                        // person-counting parameters.
                        APLog.RnoteOverOPE("ResolutionChange");

                        //CU950により、表示領域ごとに１台ずつ選択されている場合、
                        //「FisheyeCtlNty(解像度変更)」を実施（魚眼のみ）
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?
                            .FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.ResolutionChg, e.EquipmentId, e.CameraId);

                        // Area numbers are found in two steps. The raw screen count for the
                        // current area mode is adjusted by GetScreenCount for that same mode, and
                        // GetAreaNo then maps the count to an array of area numbers.
                        var screenCount = opeTab.OperationTabItemContent.displayControl.AreaModeToScreenCnt(_contentData._areaMode);
                        screenCount = DisplayControl.GetScreenCount(screenCount, _contentData._areaMode);
                        var areaNoArray = _contentData._screenComponent.GetAreaNo(screenCount);
                        var focusArea = 0;

                        // Chooses the area whose audio is checked. Full screen uses the selected
                        // area, the listed split layouts use the first entry of areaNoArray, and
                        // any other mode falls back to area 0. For example, in OneScreenOnly with
                        // _selectArea 3, area 3 is compared with e.CameraId.
                        switch (_contentData._areaMode)
                        {
                            case AreaModeType.OneScreenOnly:
                                //フルスクリーンの場合
                                //全画面で選択されている表示領域番号を元に音声切替を行う
                                focusArea = _contentData._selectArea;
                                break;
                            case AreaModeType.Area1:
                            case AreaModeType.Area1S:
                            case AreaModeType.Area1SExtra:
                            case AreaModeType.Area1T:
                            case AreaModeType.Area1U:
                            case AreaModeType.Area1V:
                            case AreaModeType.Area1W:
                            case AreaModeType.Area1_18:
                            case AreaModeType.Area1_6a:
                            case AreaModeType.Area1_7aw:
                            case AreaModeType.Area1_7bw:
                            case AreaModeType.Area1_11aw:
                            case AreaModeType.Area1_11bw:
                            case AreaModeType.Area1_11cw:
                            case AreaModeType.Area1_11dw:
                            case AreaModeType.Area1Option18v9:
                            case AreaModeType.TopBottom:
                            case AreaModeType.TopSub3:
                            case AreaModeType.TopSub5:
                            case AreaModeType.TopSub96:
                            case AreaModeType.Top1Sub4:
                            case AreaModeType.Top1Sub5:
                                //4Split以上の場合
                                //16Split以上の機種に対応するため、(0,0)以外のスクリーンでエリアI/Fの0番が参照された時のみ音声を切り替える
                                //16Split以上で4Split/4Splitずらしのみ表示可能な機種は、LiveMonitorIP.FromMain.ImageAreaUC.ImageAreaの
                                //UpdateAreaInfo関数で参照される0番目のスクリーンが(0,0)のスクリーン
                                //上記以外の場合は、スクリーン(0,0)の音声を選択されたものに切り替える
                                focusArea = areaNoArray[0];
                                // Reads element 0 of areaNoArray, so these layouts rely on
                                // GetAreaNo returning a non-empty array.
                                break;
                            default:
                                focusArea = 0;
                                break;
                        }

                        // Audio is stopped with parameter "1" only when the focused area shows the
                        // camera whose resolution changed. Nothing is stopped when another camera
                        // is in that area.
                        if (_contentData._areaInfo[focusArea].imageInfo.cameraID == e.CameraId)
                        {
                            // 音声を停止
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Stop, "1");
                        }

                        // Settings are resent only when the VisibilityEnhancement option is
                        // licensed. Each of the two settings is resent only if its stored flag
                        // from the previous send is true, and it reuses the values stored at that
                        // send.
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VisibilityEnhancement))
                        {
                            // 解像度変更時は、見やすさ向上設定を再送する
                            if (VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
                            {
                                VisibilityEnhancementControl.Instance.SetVisibilityEnhancementForResolutionChange(VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo);
                            }
                            if (VisibilityEnhancementDataManager.Instance.PrevSendMaskMode)
                            {
                                VisibilityEnhancementControl.Instance.SetEnhancementExclusionAreaForResolutionChange(VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos, VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos);
                            }
                        }

                        // 解像度変更時にクロッピング設定を送信
                        if (RegistryAssistant.Instance.ImageDisplayMethod
                            != RegistryAssistant.ImageDisplayMethodType.DotByDot)
                        {

                            // カメラMACアドレス、モード、選択中の領域を指定してクロップを設定
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?
                                .CroppingNty(SvCroppingNtyData.CroppingAreaType.Encorder, "0", (int)_contentData._areaMode, _contentData._selectArea);
                        }

                        // Cropping above is skipped only when the image display method is
                        // DotByDot; otherwise it is sent with the area mode as an int and the
                        // selected area. Person counting needs both the licensed option and
                        // _pcMorCheckFlag. SetTouchPanelId is sent before ResetParameter, and both
                        // carry a data object that holds only the reported camera ID.
                        if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PersonCounting)
                                && _contentData._pcMorCheckFlag)
                        {
                            SvMorPcNtyData mporPcData = new SvMorPcNtyData();
                            mporPcData.cameraId = e.CameraId;
                            //設定値保持クラスの更新
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.SetTouchPanelId, mporPcData);
                            //PCサーバにパラメータ再送
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.ResetParameter, mporPcData);
                        }
                    }

                    //FishEyeSmoothMoveStart
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.FishEyeSmoothMoveStart)
                    {
                        APLog.RnoteOverOPE("FishEyeSmoothMoveStart");
                        // Smooth move start and end are passed straight to the fisheye control
                        // with the reported equipment and camera. No other state changes here.
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.SmoothMoveStart, e.EquipmentId, e.CameraId);
                    }

                    //FishEyeSmoothMoveEnd
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.FishEyeSmoothMoveEnd)
                    {
                        APLog.RnoteOverOPE("FishEyeSmoothMoveEnd");
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.SmoothMoveEnd, e.EquipmentId, e.CameraId);
                    }

                    //MicUidNG
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.MicUidNg)
                    {
                        // MicUidNg is matched here, like the other log-only statuses below, so it
                        // never falls through to the ApplicationExecutionStatus branch, where
                        // status 0 would stop the area.
                        APLog.RnoteOverOPE("MicUidNG");
                    }
                    //VoiceFormatChange
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.VoiceFormatChange)
                    {
                        APLog.RnoteOverOPE("VoiceFormatChange");

                        // Computes the same area numbers as the resolution branch, but acts on
                        // them only during live play. In any other play state only the log entry
                        // and this computation happen.
                        var screenCount = opeTab.OperationTabItemContent.displayControl.AreaModeToScreenCnt(_contentData._areaMode);
                        screenCount = DisplayControl.GetScreenCount(screenCount, _contentData._areaMode);
                        var areaNoArray = _contentData._screenComponent.GetAreaNo(screenCount);

                        if (_contentData.PlayState == PlayStateType.Live)
                        {
                            var focusArea = 0;

                            // Unlike the resolution branch, OneScreenOnly has no case here and
                            // falls to the default. In full screen, area 0 is therefore checked
                            // rather than the selected area.
                            switch (_contentData._areaMode)
                            {
                                case AreaModeType.Area1:
                                case AreaModeType.Area1S:
                                case AreaModeType.Area1SExtra:
                                case AreaModeType.Area1T:
                                case AreaModeType.Area1U:
                                case AreaModeType.Area1V:
                                case AreaModeType.Area1W:
                                case AreaModeType.Area1_18:
                                case AreaModeType.Area1_6a:
                                case AreaModeType.Area1_7aw:
                                case AreaModeType.Area1_7bw:
                                case AreaModeType.Area1_11aw:
                                case AreaModeType.Area1_11bw:
                                case AreaModeType.Area1_11cw:
                                case AreaModeType.Area1_11dw:
                                case AreaModeType.Area1Option18v9:
                                case AreaModeType.TopBottom:
                                case AreaModeType.TopSub3:
                                case AreaModeType.TopSub5:
                                case AreaModeType.TopSub96:
                                case AreaModeType.Top1Sub4:
                                case AreaModeType.Top1Sub5:
                                    //4Split以上の場合は、スクリーン(0,0)の音声を選択されたものに切り替える
                                    focusArea = areaNoArray[0];
                                    break;
                                default:
                                    focusArea = 0;
                                    break;
                            }

                            // Stops audio with parameter "1" only if the focused area shows the
                            // reported camera.
                            if (_contentData._areaInfo[focusArea].imageInfo.cameraID == e.CameraId)
                            {
                                opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.Stop, "1");
                            }
                        }
                    }
                    //ErrTouchPanel
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.ErrTouchPanel)
                    {
                        APLog.RnoteOverOPE("ErrTouchPanel");
                        ReturnInfo tempInfo = new ReturnInfo(4
                                                              , 0
                                                              , 0
                                                              , (EquipmentModel)null
                                                              , (int[])null);
                        if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
                        {
                        }
                    }
                    // POSトランザクションDB通信異常ステータス
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.POSTransactionDBServerError)
                    {
                        APLog.RnoteOverOPE("POSTransactionDBServerError");
                    }
                    //PcMorFinishStudy
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.PcMorFinishStudy)
                    {
                        // Finishing study sends StudyText with txtType 1, and initializing study
                        // sends txtType 0. Both send nothing unless PcMorDispTextFlag is set, and
                        // both use the stored text position from the system settings.
                        APLog.RnoteOverOPE("PcMorFinishStudy");
                        if (RegistryAssistant.Instance.SystemSettingData.PcMorDispTextFlag == true)
                        {
                            SvMorPcNtyData textData = new SvMorPcNtyData();
                            textData.txtType = 1;
                            textData.cameraId = e.CameraId;
                            textData.txtPosition = RegistryAssistant.Instance.SystemSettingData.PcMorDispTextPosition;
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.StudyText, textData);
                        }
                    }
                    //pcMorInitializeStudy
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.pcMorInitializeStudy)
                    {
                        APLog.RnoteOverOPE("pcMorInitializeStudy");
                        if (RegistryAssistant.Instance.SystemSettingData.PcMorDispTextFlag == true)
                        {
                            SvMorPcNtyData textData = new SvMorPcNtyData();
                            textData.txtType = 0;
                            textData.cameraId = e.CameraId;
                            textData.txtPosition = RegistryAssistant.Instance.SystemSettingData.PcMorDispTextPosition;
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.StudyText, textData);
                        }
                    }
                    //DecodeError
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.DecodeError)
                    {
                        // A decode error asks for a cipher key unless a display sequence is
                        // running. It also does not ask in a multi-area layout when the camera
                        // sits in an area other than 0.
                        APLog.RnoteOverOPE("DecodeError");
                        // Stays 0 when no area shows e.CameraId, so an unmatched camera is treated
                        // as area 0 and can still bring up the dialog.
                        var area = 0;//マルチ表示での暗号化追加対応

                        //シーケンス再生中はシーケンスを停止しない
                        bool seqmode = true;
                        //マルチ表示時はLive時　且つ　全体表示領域以外のとき以外は表示しない
                        bool multimode = true;
                        if (opeTab.OperationTabItemContent.displayControl.SequenceTimer != null
                            &&
                            opeTab.OperationTabItemContent.displayControl.SequenceTimer.IsEnabled)
                        {
                            // A running sequence blocks the prompt entirely, and the sequence
                            // itself is left as it is.
                            seqmode = false;
                        }

                        //通知された対象機器IPアドレスからareaを取得
                        for (var index = 0; index < _contentData._areaInfo.Length; index++)
                        {
                            // The first area whose cameraID matches is used; later areas showing
                            // the same camera are not considered.
                            if (_contentData._areaInfo[index].imageInfo.cameraID == e.CameraId)
                            {
                                area = index;
                                break;
                            }
                        }
                        // シングルモード以外 かつ 全画面表示以外はメッセージを表示しない
                        if (_contentData._areaMode != AreaModeType.OneScreenOnly &&
                            area > 0)
                        {
                            // Example: in a split mode with the camera found at index 2, multimode
                            // becomes false and no dialog is shown. In OneScreenOnly any index
                            // keeps multimode true.
                            multimode = false;
                        }

                        if (seqmode && multimode)
                        {
                            // The new thread only queues the dialog on the tab's dispatcher with
                            // BeginInvoke and then ends. The handler does not wait for the
                            // password, so it can release its lock and exclusion control before
                            // the dialog is answered.
                            Thread subThread1 = new Thread(new ThreadStart(
                                    delegate ()
                                    {
                                        opeTab.Dispatcher.BeginInvoke(new Action(() =>
                                        {
                                            // This code runs as a dispatcher operation outside the
                                            // handler's try, so its exceptions are caught and
                                            // logged here.
                                            try
                                            {
                                                //暗証確認ダイアログ表示
                                                CipherConfirmDialog cipherConfirm = new CipherConfirmDialog(_masterWindow);
                                                bool? result = cipherConfirm.ShowDialog();

                                                // The key is sent only when the dialog returns true,
                                                // with the password from Pass1 and the area index
                                                // found above.
                                                if ((bool)result)
                                                {
                                                    opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.SetCipherKeyNty(e.CameraId, cipherConfirm.Pass1.Password, area);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                APLog.PrintEx("ASM300", APLog.LogLevel.Error
                                                            , "非同期の例外発生 ex = " + ex);
                                            }
                                        }), null);
                                    }));
                            subThread1.Start();
                        }
                    }
                    // HDDスリープ開始
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.HddSleepStart)
                    {
                        APLog.RnoteOverOPE("HddSleepStart");

                        APLog.PrintEx("ASM300", APLog.LogLevel.Print, "HddSleep Start = " + e.EquipmentId);

                        // The list and the dialog are handled inside a BeginInvoke on the main
                        // window's dispatcher, because the dialog is a window owned by
                        // _masterWindow. The handler itself returns without waiting for the modal
                        // dialog.
                        _masterWindow.Dispatcher.BeginInvoke(
                            new Action(() =>
                            {
                                try
                                {
                                    // 開始した装置の情報をリストに格納
                                    if (!_sleepRecorderList.Contains(e.EquipmentId))
                                    {
                                        _sleepRecorderList.Add(e.EquipmentId);
                                    }

                                    // Only one progress dialog is created at a time. A recorder
                                    // that starts sleeping while the dialog is open is only added
                                    // to the list. ShowDialog is modal, so this callback stays
                                    // inside it until the dialog closes.
                                    if (_hddSleepDialog == null)
                                    {
                                        // HddSleepWaitCancel is passed as the cancel action.
                                        // Loaded and Closed are hooked before ShowDialog so that
                                        // both fire for this showing.
                                        _hddSleepDialog = new EquipmentProgressView(Visibility.Visible, HddSleepWaitCancel, null, null) { Owner = _masterWindow };
                                        _hddSleepDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                                        // The dialog opens at progress 0 with the HDD sleep
                                        // message; nothing in this handler advances the progress.
                                        _hddSleepDialog.ProgressChange(0);
                                        _hddSleepDialog.Loaded += HddSleepWindow_Loaded;
                                        _hddSleepDialog.Closed += HddSleepWindow_Closed;
                                        _hddSleepDialog.ProgressStringChange(Properties.Resources.HDD_SLEEP_0001);
                                        _hddSleepDialog.ShowDialog();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    APLog.PrintEx("ASM300", APLog.LogLevel.Error
                                                , "非同期の例外発生 ex = " + ex);
                                }
                            }), null);
                    }
                    // HDDスリープ終了
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.HddSleepEnd)
                    {
                        APLog.RnoteOverOPE("HddSleepEnd");

                        // The dialog closes only when the last sleeping recorder ends. With
                        // recorders 1 and 2 asleep, an end for 1 leaves one entry and the dialog
                        // stays open; an end for 2 empties the list and closes it. An end for an
                        // ID not in the list removes nothing.
                        APLog.PrintEx("ASM300", APLog.LogLevel.Print, "HddSleep End = " + e.EquipmentId);

                        // 終了した装置の情報を削除
                        if (_sleepRecorderList.Contains(e.EquipmentId))
                        {
                            _sleepRecorderList.Remove(e.EquipmentId);
                        }

                        // HDDスリープ中の装置が無くなったらダイアログを閉じる
                        if ((_sleepRecorderList.Count == 0) && (_hddSleepDialog != null))
                        {
                            _hddSleepDialog.Close();
                        }
                    }
                    //ThinningStart
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.ThinningStart)
                    {
                        // The thinning, smooth fast play suppression, privacy guard and timeline
                        // statuses only log here. Popups for the first three are filtered further
                        // down by MessageId and their _hidePopup flags.
                        APLog.RnoteOverOPE("ThinningStart");
                    }
                    //ThinningEnd
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.ThinningEnd)
                    {
                        APLog.RnoteOverOPE("ThinningEnd");
                    }
                    //SmoothFastPlaySuppression
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.SmoothFastPlaySuppression)
                    {
                        APLog.RnoteOverOPE("SmoothFastPlaySuppression");
                    }
                    //PrivacyGuardOFF
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.PrivacyGuardOFF)
                    {
                        APLog.RnoteOverOPE("PrivacyGuardOFF");
                    }
                    //SDRecNotPossible
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.SDRecNotPossible)
                    {
                        // Duplicate not-possible notices are ignored because the camera is added
                        // only when absent. If _contentData is null, comparing false with the null
                        // result gives false, so nothing runs.
                        APLog.RnoteOverOPE("SDRecNotPossible");

                        // CameraIdをSD録画不可防止対象カメラリストに登録する
                        if (false == _contentData?._sdRecNotPossibleList.Contains(e.CameraId))
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Print, "SD録画可⇒不可 CameraId=" + e.CameraId);

                            _contentData?._sdRecNotPossibleList.Add(e.CameraId);

                            // 選択中の表示領域のカメラID
                            int? equipmentId_befor = _contentData?._areaInfo[_contentData._selectArea].imageInfo.cameraID;
                            // SD録画不可対象が表示画面の機種の場合
                            if (equipmentId_befor == e.CameraId)
                            {
                                // The SD record button is refreshed only when the selected area
                                // shows this camera.
                                APLog.PrintEx("ASM300", APLog.LogLevel.Print, "SD録画ボタン非活性 CameraId=" + e.CameraId);

                                // SD録画ボタンの表示更新
                                opeTab.OperationTabItemContent.commonControl.InitializeSdRecord();
                            }
                        }
                    }
                    //SDRecPossible
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.SDRecPossible)
                    {
                        // Mirrors the previous branch. It runs only for a camera already in the
                        // list, removes that camera, and refreshes the button when that camera is
                        // selected.
                        APLog.RnoteOverOPE("SDRecPossible");

                        // CameraIdがSD録画不可防止対象カメラリストに登録済みの場合のみ実行する
                        if (_contentData?._sdRecNotPossibleList.Contains(e.CameraId) == true)
                        {
                            APLog.PrintEx("ASM300", APLog.LogLevel.Print, "SD録画不可⇒可 CameraId=" + e.CameraId);

                            _contentData?._sdRecNotPossibleList.Remove(e.CameraId);

                            // 選択中の表示領域のカメラID
                            int? equipmentId_befor = _contentData?._areaInfo[_contentData._selectArea].imageInfo.cameraID;
                            // SD録画不可対象が表示画面の機種の場合
                            if (equipmentId_befor == e.CameraId)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.Print, "SD録画ボタン活性 CameraId=" + e.CameraId);

                                // SD録画ボタンの表示更新
                                opeTab.OperationTabItemContent.commonControl.InitializeSdRecord();
                            }
                        }
                    }
                    //TimeLineError
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.TimeLineError)
                    {
                        APLog.RnoteOverOPE("TimeLineError");
                    }
                    //TimeLineOn
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.TimeLineOn)
                    {
                        APLog.RnoteOverOPE("TimeLineOn");
                    }
                    //TimeLineOff
                    else if (e.NetworkErrorInfo == NetworkErrorStatus.TimeLineOff)
                    {
                        APLog.RnoteOverOPE("TimeLineOff");
                    }

                    //ApplicationExecutionStatus がFALSEのものはビデオ書く専用ステータス
                    else if (e.ApplicationExecutionStatus == 0)
                    {
                        // Reached only when ApplicationExecutionStatus is 0, by statuses that no
                        // earlier branch matched and by HealthCheckOk and HealthCheckNg, which the
                        // first chain does not exclude.
                        if (e.NetworkErrorInfo == NetworkErrorStatus.HealthCheckOk ||
                            e.NetworkErrorInfo == NetworkErrorStatus.UidOk ||
                            e.NetworkErrorInfo == NetworkErrorStatus.CameraUIdOk)
                        {
                            APLog.RnoteOverOPE("HealthCheckOk UIdOk CameraUIdOk");

                            APLog.PrintEx("ASM300", APLog.LogLevel.Print, "RestartNoGood " + e.NetworkErrorInfo.ToString());
                            var equipmentId = e.EquipmentId;
                            var cameraId = e.CameraId;

                            // For a network microphone OK message, e.CameraId is a microphone ID.
                            // It is converted to the paired camera ID, and that camera's equipment
                            // ID is looked up, before anything below uses them.
                            if (e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_OK") // health check NGの状態がNW-MIC OKの場合、micの機種情報を取得しておく
                            {
                                MicHealthStateManager.Instance.GetCamID(e.CameraId, out cameraId);
                                equipmentId = DisplayControl.GetEquipmentID(cameraId);
                            }

                            // 見やすさ向上機能がONの状態でヘルスチェックNGから復帰した場合に設定再送する
                            if (ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VisibilityEnhancement)
                                && _contentData._areaInfo[_contentData._selectArea].imageInfo.equipmentID == equipmentId)
                            {
                                // カメラIdが同じまたはカメラIdが0の場合（0は初回接続時のネットワーク経路アドレスチェックOKのためここを通る）
                                if (_contentData._areaInfo[_contentData._selectArea].imageInfo.cameraID == cameraId || cameraId == 0)
                                {
                                    // Resending needs the licensed option, the selected area
                                    // showing the recovered equipment, and either a matching
                                    // camera ID or camera ID 0. Each setting is then resent only
                                    // if its stored mode flag is set.
                                    if (VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
                                    {
                                        VisibilityEnhancementControl.Instance.SetVisibilityEnhancementForResolutionChange(VisibilityEnhancementDataManager.Instance.PrevSendEnhancementInfo);
                                    }
                                    if (VisibilityEnhancementDataManager.Instance.PrevSendMaskMode)
                                    {
                                        VisibilityEnhancementControl.Instance.SetEnhancementExclusionAreaForResolutionChange(VisibilityEnhancementDataManager.Instance.PrevSendMaskStartPos, VisibilityEnhancementDataManager.Instance.PrevSendMaskEndPos);
                                    }
                                }
                            }

                            //CU950により、表示領域ごとに１台ずつ選択されている場合、
                            //「RestartNogoodNty」を実施（カメラ・Micは同関数で実施）
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.RestartNogoodNty(equipmentId, cameraId);

                            // After RestartNogoodNty, all audio is muted, as after an ActiveX
                            // restart.
                            opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.ExtractionAudioNty(SvExtractionAudioNtyData.AudioType.MuteAll, "0");

                            //マイクのヘルスステートを更新
                            if (e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_OK" && MicHealthStateManager.Instance.MicHealth.ContainsKey(e.CameraId))
                            {
                                // Both health maps are keyed by the raw e.CameraId, which is the
                                // microphone ID for a microphone message rather than the converted
                                // camera ID. An ID not already in its map is not recorded.
                                MicHealthStateManager.Instance.MicHealth[e.CameraId] = true;
                            }
                            else if (e.MessageId == "NW_LOG_HEALTH_CAMERA_OK" && MicHealthStateManager.Instance.CamHealth.ContainsKey(e.CameraId))
                            {
                                MicHealthStateManager.Instance.CamHealth[e.CameraId] = true;
                            }
                        }
                        //Activex機能を停止(ActiveXError/ActiveXStateMissmatchError/SDRecPossible/SDRecNotPossible/TimeLine/SmoothFastPlaySuppression/PrivacyGuard以外)
                        else
                        {
                            // Every other status in this branch stops the area through StopArea,
                            // including HealthCheckNg. The two UID NG statuses first reset the
                            // CU950 select mode.
                            if (e.NetworkErrorInfo == NetworkErrorStatus.CameraUIdNg || e.NetworkErrorInfo == NetworkErrorStatus.UidNg)
                            {
                                opeTab.OperationTabItemContent.cu950Control.CuController_selectModeChange(false, false, false);
                            }
                            StopArea(e, opeTab);
                        }
                    }

                    // Mutex is taken while MutexMessage is still held, and only around clearing
                    // the wait flag. This runs for every event that got past the tab check,
                    // whatever its status.
                    AsmMutex.WaitMutex(AsmMutex.Mutex, Timeout.Infinite);
                    // The flag is cleared for the unconverted e.EquipmentId, even for microphone
                    // messages whose icons below use a converted ID.
                    EquipmentIDProcWaitFlgSetInfoShare(e.EquipmentId, FlgStatus.Off);
                    AsmMutex.ReleaseMutex(AsmMutex.Mutex);

                    // Popups are skipped for an empty MessageId, for camera UID OK and for
                    // thinning end. Thinning start, smooth fast play suppression and privacy guard
                    // off are skipped only while their _hidePopup flag is set. Every other ID
                    // passes all four checks.
                    if (e.MessageId != "" && e.MessageId != "NW_LOG_CAMERAUID_OK" && e.MessageId != "NW_LOG_THINNING_END")
                    {
                        if (e.MessageId != "NW_LOG_THINNING_START" || !_hidePopupThinning)
                        {
                            if (e.MessageId != "NW_LOG_SMOOTH_FAST_PLAY_SUPPRESSION" || !_hidePopupSmoothPlayFast)
                            {
                                if (e.MessageId != "NW_LOG_PRIVACY_GUARD_OFF" || !_hidePopupPrivacyGuardOff)
                                {
                                    // The popup is shown before the icon logic, so it appears even
                                    // when isHealth below turns out false.
                                    NetworkErrorPopup(opeTab, e);

                                    // isHealth stays true except for the two health OK messages of
                                    // a camera paired with a microphone, where it takes the
                                    // partner's stored health. Example: CAMERA_OK for camera 5
                                    // paired with mic 12 while MicHealth[12] is false leaves the
                                    // icon unchanged.
                                    bool isHealth = true;

                                    if (e.MessageId == "NW_LOG_HEALTH_CAMERA_OK")
                                    {
                                        int micId;
                                        if (MicHealthStateManager.Instance.GetMicID(e.CameraId, out micId))
                                        {
                                            isHealth = MicHealthStateManager.Instance.MicHealth[micId];
                                        }
                                    }
                                    else if (e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_OK")
                                    {
                                        int camId;
                                        // For MIC_OK, the partner camera's health is used only
                                        // when both the pairing and a CamHealth entry exist;
                                        // otherwise isHealth stays true.
                                        if (MicHealthStateManager.Instance.GetCamID(e.CameraId, out camId)
                                            && MicHealthStateManager.Instance.CamHealth.ContainsKey(camId))
                                        {
                                            isHealth = MicHealthStateManager.Instance.CamHealth[camId];
                                        }
                                    }
                                    if (isHealth)//カメラ・マイクの状態(Health)を見て表示アイコンを決める
                                    {
                                        var equipmentId = e.EquipmentId;
                                        var cameraId = e.CameraId;

                                        // ネットワークマイクの場合は機種を変換する
                                        if (e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_NG" || e.MessageId == "NW_LOG_HEALTH_NETWORK_MIC_OK")
                                        {
                                            // Both NG and OK microphone messages are converted, so
                                            // their icons are set on the paired camera and its
                                            // equipment.
                                            MicHealthStateManager.Instance.GetCamID(e.CameraId, out cameraId);
                                            equipmentId = DisplayControl.GetEquipmentID(cameraId);
                                        }

                                        // Message IDs not listed here reach the default case and
                                        // change no icon.
                                        switch (e.MessageId)
                                        {
                                            // 証明書エラー
                                            case "NW_LOG_CERTIFICATE_ERR":
                                            case "NW_LOG_CERTIFICATE_ERR_EXPIRED_DATE":
                                            case "NW_LOG_CERTIFICATE_ERR_NAME_MISMATCH":
                                            case "NW_LOG_HTTPS_CONNECTION_REFUSED":
                                                {
                                                    // A certificate or HTTPS refusal message that
                                                    // arrives with HealthCheckNg marks the camera as
                                                    // disconnected. With any other status it is recorded
                                                    // through SetCertificateErrorDevices under its
                                                    // message ID.
                                                    if (e.NetworkErrorInfo == NetworkErrorStatus.HealthCheckNg)
                                                    {
                                                        _masterWindow.SetCameraIcon(HardwareErrorEventArgs.CameraConnectionState.ConnectionNg, equipmentId, cameraId);
                                                    }
                                                    else
                                                    {
                                                        _masterWindow.SetCertificateErrorDevices(e.MessageId, equipmentId, cameraId);
                                                    }
                                                }
                                                break;

                                            // メインホームの画面にネットワーク障害アイコンを表示
                                            case "NW_LOG_HEALTH_OK":
                                            case "NW_LOG_HEALTH_ENCODER_OK":
                                            case "NW_LOG_HEALTH_CAMERA_OK":
                                            case "NW_LOG_HEALTH_NETWORK_MIC_OK":
                                            case "NW_LOG_HEALTH_NG":
                                            case "NW_LOG_HEALTH_ENCODER_NG":
                                            case "NW_LOG_HEALTH_CAMERA_NG":
                                            case "NW_LOG_HEALTH_NETWORK_MIC_NG":
                                                {
                                                    // Among the eight health IDs, only the OK ones
                                                    // contain "OK", so this substring test splits them
                                                    // into ConnectionOk and ConnectionNg.
                                                    if (e.MessageId.Contains("OK"))
                                                    {
                                                        _masterWindow.SetCameraIcon(HardwareErrorEventArgs.CameraConnectionState.ConnectionOk, equipmentId, cameraId);
                                                    }
                                                    else
                                                    {
                                                        _masterWindow.SetCameraIcon(HardwareErrorEventArgs.CameraConnectionState.ConnectionNg, equipmentId, cameraId);
                                                    }
                                                }
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



                // 事後処理
                AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                // Clearing the flag after the normal release keeps the finally block from
                // releasing MutexMessage a second time.
                messageLocked = false;

                APLog.PrintEx("ASM300", APLog.LogLevel.Print, "End");
            }
            finally
            {
                // True only when an exception left the try between taking and releasing
                // MutexMessage. There is no catch, so the exception still propagates after this
                // block.
                if (messageLocked)
                {
                    AsmMutex.ReleaseMutex(AsmMutex.MutexMessage);
                }

                // The end notice pairs with GetExclusionControl, which runs only after the same
                // references were found non-null. It is sent after normal completion and after
                // exceptions alike, but not when e was null.
                if (opeTab != null && opeTab.OperationTabItemContent != null && opeTab.OperationTabItemContent.LiveIPAssist != null)
                {
                    if (opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl != null)
                    {
                        // 制御終了を他コンポーネントに通知
                        opeTab.OperationTabItemContent.LiveIPAssist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.Alarm);
                    }
                }
            }
        }
    }
}
