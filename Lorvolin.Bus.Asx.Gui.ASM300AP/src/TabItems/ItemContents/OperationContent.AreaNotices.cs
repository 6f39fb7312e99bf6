/*
 * Handles notifications that reach the operation screen over the live-monitor WCF link: clearing
 * or selecting an image area, stream errors, closing a sequence or full screen, raise-number
 * changes, camera time, enhancement data, camera-control judgement, exclusion checks,
 * individual-group registration and video switching. Most handlers log a START and END line and
 * pass the data to a helper such as _displayControl, _statusTimer, _commonControl, _cameraControl
 * or _cu950Control. Work that touches controls is queued on the UI thread with
 * Dispatcher.BeginInvoke, or handed to WcfCtl.SetAction as a lambda. The shared state is
 * _commonData, where _selectArea indexes _areaInfo to pick the area being acted on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using MahApps.Metro.IconPacks;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Timer;
using Lorvolin.Bus.Asx.Gui.ASMWpfLibrary;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using ImageAreaUC = Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using System.ComponentModel.Design;
using System.Windows.Threading;
using System.Reflection;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using System.ServiceProcess;


namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        /// <summary>
        /// Does not clear anything itself: it builds a lambda that resets the selected image area
        /// and hands it to WcfCtl.SetAction. If _liveIP_Assist or its WcfCtl is null, the lambda is
        /// never handed over and the area stays as it is. The catch covers building and handing
        /// over the action, and covers errors inside it only if SetAction runs it before returning.
        /// </summary>
        public void ClAreaClearNtyEvent()
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClAreaClearNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                Action action = () =>
                {
                    // DisposeDataMode stays true while the area is being torn down and is set back
                    // to false near the end of the action, once the timeline reload has been
                    // started.
                    if (_cu950Control.cu950ControllerEventManager != null)
                    {
                        _cu950Control.cu950ControllerEventManager.DisposeDataMode = true;
                    }

                    //選択エリア　オーディオを停止する
                    _liveIP_Assist?.WcfCtl?.ExtractionAudioNty(Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvExtractionAudioNtyData.AudioType.AUDIO_CLEAR, "0");

                    //画像領域クリア通知
                    _liveIP_Assist?.WcfCtl?.CroppingNty(SvCroppingNtyData.CroppingAreaType.CROPPING_DELETE, "0", (int)_commonData._areaMode, _commonData._selectArea);
                    // Resets the remembered group ID to 0, so the next group selection is not
                    // taken as a repeat of the old one.
                    _commonData._lastGroupID = 0;

                    // On PTZ control tabs 2 and 3, the microphone button is released by calling
                    // its click handler directly with null sender and arguments, the same as a
                    // user click.
                    if (_commonData.cameraControlPanelPage == (int)OperationContentData.CameraControlPageType.CamPtzControlTab2
                     || _commonData.cameraControlPanelPage == (int)OperationContentData.CameraControlPageType.CamPtzControlTab3)
                    {
                        // マイクボタン選択解除
                        commonControl.picMicReturn_MouseClick(null, null);
                    }

                    // Runs only in MULTI area mode while a cropping mode is active. It must run
                    // before the camera ID is cleared below, because it reads the selected area's
                    // cameraID. When JudgeAndGetCroppingType returns true, the local mode goes
                    // back to NONE and the type it returned is written back for that camera.
                    if ((_commonData._areaMode == ImageAreaUC.AreaModeType.MULTI) && (Logic.Equipments.Common.CroppingComponent.CroppingType.NONE != _commonData._croppingMode))
                    {
                        int type = (int)Logic.Equipments.Common.CroppingComponent.CroppingType.NONE;
                        // type starts as NONE and is passed by ref, so the value saved is whatever
                        // JudgeAndGetCroppingType left in it.
                        if (ASDBRemoteObjectWrapper.JudgeAndGetCroppingType(_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID, ref type))
                        {
                            _commonData._croppingMode = Logic.Equipments.Common.CroppingComponent.CroppingType.NONE;
                            ASDBRemoteObjectWrapper.SetCroppingType(new Logic.DataModel.OperationDataModel.CroppingResolutionModel
                            {
                                CameraID = _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID,
                                CroppingType = type
                            });
                        }
                    }

                    //選択エリア　魚眼状態にする
                    _liveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.FISHEYE_CTL_AREA_CLEAR, 0, 0);
                    //カメラ映像停止する
                    _liveIP_Assist?.WcfCtl?.VideoClearNty();

                    // Blanks the selected area's image info: numeric IDs, channel and target
                    // become 0, names and type strings become empty, and the alarm message is
                    // cleared as well.
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentID = 0;
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentName = "";
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.equipmentType = 0;
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID = 0;
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraName = "";
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.cameraCH = 0;
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.getTarget = 0;
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.iconType = "";
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.type = "";
                    _commonData._areaInfo[_commonData._selectArea].imageInfo.additionImageInfo.alarmMessage = ""  ;

                    // Tells the display control that the selected area's raise number changed,
                    // passing Controller4 as the caller and -1 as the value.
                    _displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.Controller4, -1);

                    if (_cu950Control.cu950ControllerEventManager != null)
                    {
                        _cu950Control.cu950ControllerEventManager.Clear();
                    }
                    // Queued asynchronously on the UI thread, so the recorder/camera name is
                    // blanked after the rest of this action has gone on. It is set to a single
                    // space, not to an empty string.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        RecorderAndCamNameTextBlock.Text = " ";

                    })
                    , null);
                    // The next steps put the screen back into live state: the partial HDD panel,
                    // LIVE play state, the SD search end state and a fresh timeline load.
                    DisplayPartialHddPanel();
                    _commonData.PlayState = ImageAreaUC.PlayStateType.LIVE;
                    commonControl.SetDisplaySdPlayMode(Logic.Equipments.SdSearchStatus.SEARCH_END);
                    // Loads timeline data from one day before DisplayDate up to one second before
                    // two days after it. With DisplayDate at midnight of day D, the range is D-1
                    // 00:00:00 to D+1 23:59:59, while the visible window is still
                    // DisplayStartDateTime to DisplayEndDateTime.
                    _displayControl.StartTimeLineDataGetThread(TimeLine.DisplayDate.AddDays(-1), TimeLine.DisplayDate.AddDays(2).AddSeconds(-1), TimeLine.DisplayStartDateTime, TimeLine.DisplayEndDateTime);

                    if (cu950Control.cu950ControllerEventManager != null)
                    {
                        cu950Control.cu950ControllerEventManager.DisposeDataMode = false;
                    }

                    //シーケンスボタンの情報を更新するため
                    if (this.TabId != (int)WCF_WORK_KIND.OperationMain)
                    {
                        // Tabs other than the main operation tab hide the sequence icon and both
                        // sequence on/off indicators after a clear.
                        SequenceIconGrid.Visibility = Visibility.Hidden;
                        SEC_OFF.Visibility = Visibility.Hidden;
                        SEC_ON.Visibility = Visibility.Hidden;
                    }
                };
                _liveIP_Assist?.WcfCtl?.SetAction(action);

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] ClAreaClearNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// 画像領域の選択通知
        /// </summary>
        /// <param name="data"></param>
        public void ClAreaSelectNtyEvent(ClAreaSelectNtyData data)
        {
            try
            {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClAreaSelectNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // All selection handling is done by _displayControl; this wrapper only adds
                // logging and turns any exception into an error log line.
                _displayControl.ClAreaSelectNtyEvent(data);
                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "[WCF] ClAreaSelectNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Copies the equipment, camera, message, network-error, occurrence-time and
        /// execution-state fields out of data and logs START and END. A null data throws inside the
        /// try, and the exception is logged as an error.
        /// </summary>
        public void ClSdStreamErrorNtyEvent(ClSdStreamErrorNtyData data, ClSdStreamErrorNtyData.SdStreamErrType type)
        {
            try {
                APLog.RnoteOverOPE();
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClSdStreamErrorNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                long equipmentID = data.equipmentID;
                int cameraId = data.cameraId;
                string messageID = data.messageID;
                long netWorkErr = data.networkErrorInfo;
                // The occurrence time is built from the raw time together with its time zone and
                // summer-time flag.
                AsDateTime dateTimes = new AsDateTime(data.occurTime, data.timeZone, data.summertime);
                int appExeState = data.appExeState;

                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "[WCF] ClSdStreamErrorNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Entry point for a normal close: exFlg defaults to false, and cu is always false on this
        /// path.
        /// </summary>
        public void ClSequenceCloseNtyEvent(Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls callControl, bool exFlg = false)
        {
            ClSequenceCloseNtyEvent_Sub(callControl, exFlg, false);
        }
        /// <summary>
        /// _cu is stored in a field before the work is queued. The queued action reads the field
        /// when it runs, so it sees the value from the last call made before then. exFlg and
        /// callControl are captured per call.
        /// </summary>
        public void ClSequenceCloseNtyEvent_Sub(Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls callControl, bool exFlg = false, bool cu = false)
        {
            APLog.RnoteOverOPE();
            _cu = cu;
            this.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            try {
                                APLog.RnoteOverOPE();
                                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClSequenceCloseNtyEvent() ");
                                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                                // Window.GetWindow can return null, or a window that is not a
                                // MasterWindow. Full screen is turned off only when the host
                                // really is a MasterWindow.
                                MasterWindow masterWindow = (Window.GetWindow(this) as MasterWindow);
                                if (masterWindow != null)
                                    masterWindow.SetFullscreenMode(false, callControl);

                                // Audio is stopped only when the SequenceAudioStop setting is
                                // exactly 1. The stop request is sent with the not-alarm-playing
                                // status.
                                if (1 == ConstantManager.Instance.GetAsInt("SequenceAudioStop"))
                                {
                                    //オーディオを停止する
                                        _liveIP_Assist?.WcfCtl?.AudioStopNty(Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvAudioStopNtyData.AudioStatus.NOT_ALARM_PLAYING);
                                }

                                _displayControl.FullScreenFormHide();

                                // A running sequence timer means a sequence was being shown, so a
                                // sequence-stop operation is logged: the external-command entry
                                // when exFlg is set, otherwise the click entry. If no sequence is
                                // running, the close is logged as a return from full screen. The
                                // click and return entries get a CU suffix when _cu is true.
                                if (_displayControl.SequenceTimer != null && _displayControl.SequenceTimer.IsEnabled)
                                {
                                    if (exFlg)
                                    {
                                        Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_STOP", false, false, false, _commonData, true);
                                    }
                                    else
                                    {
                                        Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_SEQ_CLICK_SEQ_STOP"+(_cu ? "__FOR_CU__":""), 0, 0, false, false, false);
                                    }
                                }
                                else
                                {
                                    Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers.CommonControlEvent.OperationLogWriterLap("OPE_LOG_BACK_FULLSCREEN"+(_cu ? "__FOR_CU__":""), 0, 0, false, false, false);

                                }

                                // The status timer is started again only if it exists and is
                                // stopped; a timer that is already running is left as it is.
                                if (StatusTimer != null && !StatusTimer.IsEnabled)
                                {
                                    StatusTimer.Start();
                                }

                                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                            }
                            catch (Exception ex)
                            {
                                APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "[WCF] ClSequenceCloseNtyEvent()" + ex.Message);
                            }
                        })
            , null);

        }
        /// <summary>
        /// Parameterless form used when no caller is given; it closes on behalf of Controller4.
        /// </summary>
        public void ClSequenceCloseNtyEvent()
        {
            ClSequenceCloseNtyEvent(Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.Controller4);
        }


        /// <summary>
        /// Passes the new raise-number data straight to the display control. There is no try/catch
        /// here, so exceptions go to the caller.
        /// </summary>
        public void ClChangeRaiseNumberOfAreaNtyEvent(ClChangeRaiseNumberOfAreaData data)
        {

            APLog.RnoteOverOPE();
            APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

            _displayControl.ChangeRaiseNumberOfAreaRes(data);
            APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
        }


        /// <summary>
        /// Camera date/time data is dropped when no status timer exists yet.
        /// </summary>
        public void ClCamDateTimeNtyEvent(ClCamDateTimeNtyData data)
        {
            APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
            if (_statusTimer != null)
            {
                _statusTimer.CamDateTimeNty(data);
            }
            APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary>
        /// Enhancement data is dropped when _commonControl is null.
        /// </summary>
        public void ClGetEnhancementNtyEvent(Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data.ClGetEnhancementNtyData data)
        {
            APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
            if (_commonControl != null)
            {
                _commonControl.GetEnhancementNtyEvent(data);
            }
            APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary>
        /// Routes a camera-control judgement to one of two controls, based on the method type.
        /// </summary>
        public void ClCamCtlJudgeImaegNtyEvent(ClCamCtlJudgeImaegNtyData.MethodType type,
                                ClCamCtlJudgeImaegNtyData data)
        {

            APLog.RnoteOverOPE();
            APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");
            // The null check is on _cameraControl even for the CU950 route, so when _cameraControl
            // is null, CU950 judgements are dropped as well.
            if (_cameraControl != null)
            {
                if (type == ClCamCtlJudgeImaegNtyData.MethodType.METHOD_CU950)
                {
                    _cu950Control.CamCtlJudgeImaegNtyEvent(type, data);
                }
                else
                {
                    _cameraControl.CamCtlJudgeImaegNtyEvent(type, data);
                }
            }
            APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary>
        /// Returns true only when GetExclusionControl grants the lock to this content for
        /// data.callControl. Null data, the Non caller, a refused lock and any exception all return
        /// false.
        /// </summary>
        public bool ClCheckExclusionControlNty(ClCheckExclusionControlNtyData data)
        {
            bool isExclusionControlObtained = false;

            if (data == null)
            {
                return (false);
            }

            try
            {
                APLog.RnoteOverOPE("子プロセスより排他確認");
                APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClCheckExclusionControlNty() ");
                APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

                // The Non caller takes no lock and is answered false at once.
                if (data.callControl == Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls.Non)
                {
                    APLog.PrintEx("状態管理", APLog.LogLevel.DEBUG, "子プロセスより排他確認　CallControls.Non");
                    isExclusionControlObtained = true;
                    return (false);
                }

                // The flag is assigned inside the condition: it holds the negation of
                // GetExclusionControl's result, and the method returns false when the lock was
                // refused.
                if (isExclusionControlObtained = !ExclusionControlManage.Instance.GetExclusionControl(data.callControl, this))
                {
                    APLog.RnoteOverOPE("子プロセスより排他確認　処理中");
                    return (false);
                }
                APLog.Print("WCF   \u3000", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " END");
                APLog.RnoteOverOPE("子プロセスより排他確認　排他取得完了");

                return (true);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", Lorvolin.Bus.Asx.FW.APLogLib.APLog.LogLevel.ERROR, "[WCF] ClSequenceCloseNtyEvent()" + ex.Message);
                // On an exception, the lock is released only when the flag is set at that point.
                if (isExclusionControlObtained == true)
                {
                    ExclusionControlManage.Instance.ReleaseExclusionControl(data.callControl, this);
                }
                return (false);
            }
        }

        /// <summary>
        /// Runs entirely on the UI thread and returns at once, so the caller does not wait for the
        /// dialog. Exceptions are logged with their full text.
        /// </summary>
        public void ClRegIndividualGroupNty(ClRegIndividualGroupNtyData data)
        {
            this.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            try
                            {
                                Collection<IndividualGroupModel> individualGroupList = null;
                                // The group list is loaded for the logged-on user's sequence
                                // number and is filled through the ref argument.
                                ASDBRemoteObjectWrapper.GetIndividualGroupListForUserSeq(PermissionController.Instance.LogOnUserInfo.UserSeq, ref individualGroupList);

                                // When the user already has as many groups as MaxUserCameraGroup
                                // allows, a warning is shown and no window opens. For example, a
                                // limit of 10 with 10 existing groups shows the warning; with 9
                                // groups the add window opens.
                                if (ConstantManager.Instance.GetAsInt("MaxUserCameraGroup") <= individualGroupList.Count)
                                {
                                    // 登録可能な最大数を超える場合
                                    ASMMessageBox _asmMessageBox = new ASMMessageBox(
                                        MainAPResource.INDIVIDUAL_GROUP_MSG_0001,
                                        "",
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Warning,
                                        MessageBoxResult.OK,
                                        Window.GetWindow(this));
                                    _asmMessageBox.ShowDialog();
                                }
                                else
                                {
                                    // The new group's model is built from the existing list, and
                                    // the current count is passed to the window along with the ADD
                                    // edit type.
                                    IndividualGroupSettingModel model = CreateNewIndividualGroupInfo(individualGroupList);

                                    IndividualGroupSettingWindow individualGroupSettingWindow = new IndividualGroupSettingWindow(Window.GetWindow(this), model, individualGroupList.Count, IndividualGroupSettingWindow.EditType.ADD);

                                    // 子ウィンドウ生成中の親Window操作不可対応
                                    var masterWindow = Window.GetWindow(this);
                                    // While the modal window is open, the master window's view
                                    // model has IsMasterWindowControl set to false and tracks the
                                    // window in ShowWindowList. Both are undone after ShowDialog
                                    // returns. If the DataContext is not an AsmWindowViewModel,
                                    // this step is skipped.
                                    var viewModel = masterWindow.DataContext as AsmWindowViewModel;

                                    if (viewModel != null)
                                    {
                                        viewModel.IsMasterWindowControl = false;
                                        viewModel.ShowWindowList.Add(individualGroupSettingWindow);
                                    }

                                    individualGroupSettingWindow.ShowDialog();

                                    if (viewModel != null)
                                    {
                                        viewModel.IsMasterWindowControl = true;
                                        viewModel.ShowWindowList.Remove(individualGroupSettingWindow);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                            }
                        })
            , null);
        }

        /// <summary>
        /// Live video is started only when both IDs are positive and the camera differs from the
        /// one in the selected area. For example, if the area shows camera 5, a request for camera
        /// 7 starts live video, while a request for camera 5, or any request with a zero ID, only
        /// sends EndExclusionCtlNty for the caller.
        /// </summary>
        public void ClVideoDisplaySwitchingNty(ClVideoDisplaySwitchingNtyData data)
        {

            APLog.RnoteOverOPE();
            APLog.Print("TRACE", APLog.LogLevel.DEBUG, "[WCF] ClVideoDisplaySwitchingNty() ");
            APLog.Print("WCF   ←", APLog.LogLevel.DEBUG, MethodBase.GetCurrentMethod().Name + " START");

            if (data.EquipmentID > 0 && data.CameraID > 0)
            {
                if (_commonData._areaInfo[_commonData._selectArea].imageInfo.cameraID != data.CameraID)
                {
                    StartLive(data.EquipmentID, data.CameraID, data.callControl);
                }
                else
                {
                    _liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(data.callControl);
                }
            }
            else
            {
                _liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(data.callControl);
            }
        }

        /// <summary>
        /// Walks up the logical Parent chain one level per recursive call and returns the first
        /// TabItem it finds. If the chain ends without a TabItem, it returns null.
        /// </summary>
        private TabItem GetParentTabItem(FrameworkElement fe)
        {
            TabItem ti = null;

            if (fe.Parent != null)
            {
                ti = fe.Parent as TabItem;
                if (ti == null)
                {
                    FrameworkElement wk = fe.Parent as FrameworkElement;
                    ti = GetParentTabItem(wk);
                }
            }
            return ti;
        }
    }
}
