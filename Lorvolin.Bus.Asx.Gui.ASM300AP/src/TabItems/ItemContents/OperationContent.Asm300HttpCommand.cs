/*
 * Carries out commands that arrive from outside the GUI, either over an HTTP listener or from a
 * plugin, on the operation screen. A single switch on the command type covers live and camera
 * display, group and sequence display, sequence pause and restart, alarm frames, fisheye receive
 * modes, recorder playback, alarm dialogs, and closing the application or the OS. The branches
 * share state through _commonData, the display and HDD controllers, and the WCF control reached
 * through the live-IP assistant, and most of them end by writing an operation log entry. When
 * _tabGrpId is 0 (the master tab), a command is usually run locally; on any other tab it is
 * forwarded over WCF. SetOutSideInterface discards any previous listener and, when the registry
 * enables HTTP commands, builds a new one whose arrival event is wired to a handler in this class.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.ControllerLib.Cu950;
using Lorvolin.Bus.Asx.FW.SystemManagementLib;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using AsmTreeViewModel = Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel.AsmTreeViewModel;
using CallControls = Lorvolin.Bus.Asx.FW.Common.ConstantManager.CallControls;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using Lorvolin.Bus.Asx.FW.Account;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationContent : Border, IDisposable
    {
        #region private method declare

        // HTTPコマンド受信時
        private void ASM300HttpCommandArrvalExecution(object sender, HttpCommandEventArgs e)
        {
            APLog.Print("TRACE", APLog.LogLevel.COW, "LiveMainForm.HttpCommandArrvalExecution()");

            // グループ情報
            CameraGroupModel grpmd = null;

            // シーケンス情報
            SequenceListModel seqmd = null;

            // カメラ情報
            CameraModel cmodel = null;

            // 装置情報
            EquipmentModel eqmd = null;

            // FISHEYEモード変更データ格納用
            SvImageInfoNtyData svImageInfoNtyData = null;
            SvClearFrameNtyData svClearFrameNtyData = null;
            // Starts as unknown and is set only by the fisheye cases, each of which sends it
            // straight on.
            FishEyeReceiveModeType fisheyeType = FishEyeReceiveModeType.RECV_MODE_UNKNOWN;
           
            // Closes any open context menu in the live-IP client before every command, including
            // ExitApp and unrecognised types. The null-conditionals make this a no-op when the
            // assistant or its WCF control is absent.
            _liveIP_Assist?.WcfCtl?.CloseContextMenuNty();

            switch (e.CommandType)
            {
                // For each requested position, starts live video in the mapped area when the
                // camera may be shown. Otherwise it clears that area, raises a privacy-guard-off
                // notice and logs the clear.
                case HttpCommandType.StopCamera:    // カメラ停止
                    {
                        // 「再生」時はカメラの停止は行わない
                        if (_commonData.PlayState == PlayStateType.PLAY_MODE)
                        {
                            // During playback the whole case is skipped, including the menu
                            // reference update at its end.
                            break;
                        }

                        // 分割表示エリアの自動クリア
                        _displayControl.selectAreaNoCheck(_commonData._areaMode, ref _commonData._selectArea);

                        // HTTPコマンドから送られてきた「分割表示エリア」が、アプリ側の割り当て数と異なっている可能性があるので
                        // 以下のような条件文を入れておきます（特に分割モードが１の場合）
                        if (_commonData._areaMode == AreaModeType.MODE31_1 && e.PosInfo.Count > 1)
                        {
                            // Cuts the list down to its first entry, so four positions become one
                            // after RemoveRange(1, 3). This changes the event args themselves, so
                            // anything that reads e.PosInfo later sees the shortened list.
                            e.PosInfo.RemoveRange(1, e.PosInfo.Count - 1);
                        }

                        // The queued lambdas below capture this variable itself rather than a
                        // copy. Whichever queued delegate first passes the checks sets it, so one
                        // command raises at most one notice however many areas are cleared.
                        bool isNotifiedPrivacyGuardOFF = false;  // プライバシーガードOFFテキストの2回目以降の表示を抑止するフラグ
                        foreach (PosInfo pitem in e.PosInfo)
                        {
                            // Overwritten by the out argument. When the position cannot be mapped,
                            // the method returns false and that position is skipped with no clear
                            // and no log.
                            int clearAreaNo = 0;
                            if (_displayControl.ChangeAreaPsitionForASM30HttpCommand(pitem.position, out clearAreaNo))
                            {
                                // カメラ情報取得
                                if (ASDBRemoteObjectWrapper.GetExternalCameraInfo(pitem.camereNo, ref cmodel) == 0)
                                {
                                    // プライバシーガード解除権限があるなら
                                    if (PermissionController.Instance.QueryCommandCategory("aiPrivacyGuard") ||
                                        DisplayControl.GetEquipmentType(cmodel.EquipmentId) != 0 || // アクシスならやっちゃう
                                        cmodel.AIPrivacyGuard != (int)PrivacyGuardType.ON)  // AI設定でプライバシーガードON設定してないならやっちゃう
                                    {
                                        // カメラセレクトにCUボタンと同様の動作をさせます
                                        ASDBRemoteObjectWrapper.GetEquipmentInfo(cmodel.EquipmentId, ref eqmd);
                                        // A camera outside the logged-on user's partition is
                                        // skipped. Its area is neither filled nor cleared, and no
                                        // log is written for it.
                                        if (!PermissionController.Instance.LogOnUserInfo.CameraPartition.EnableCameras.Contains(1, cmodel.CameraId))
                                        {
                                            continue;
                                        }

                                        // The looked-up camera is added to the equipment model's
                                        // camera list before the model is handed to
                                        // StartLiveForEquipmentAndPosition.
                                        eqmd.CameraList.Add(cmodel.CameraId, cmodel);
                                        // commonDataに対する反映、見た目上の反映　を一括で実施
                                        _displayControl.StartLiveForEquipmentAndPosition(eqmd, clearAreaNo, CallControls.CU950, true);
                                        // Skips the clear, the notice and the log below, which run
                                        // only when the camera lookup fails or none of the three
                                        // display conditions holds.
                                        continue;
                                    }
                                }

                                // 表示できない場合は枠をクリア
                                _commonControl.SpecificAreaClear(new int[] { clearAreaNo }, true);

                                // プライバシーガードOFFを依存元に通知
                                this.Dispatcher.BeginInvoke((Action)(() => {
                                    // This body runs later on the UI dispatcher, outside this
                                    // method's call stack, so its exceptions are caught and logged
                                    // here instead of reaching the caller.
                                    try
                                    {
                                        // Only lineups other than ASM30 record the
                                        // privacy-guard-off system log and raise the network-error
                                        // style alarm event.
                                        if (ConstantManager.Lineup != ConstantManager.LineupList.ASM30)
                                        {
                                            if (!isNotifiedPrivacyGuardOFF)
                                            {
                                                if (cmodel.CameraId != 0) // カメラ未設定枠指定の場合はスキップ
                                                {
                                                    // Writes the system error log first, then pushes a
                                                    // terminal-info event stamped with the current time
                                                    // into the master window's alarm control.
                                                    ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);
                                                    NetworkErrorEventArgs ne = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF", NetworkErrorStatus.STATUS_TERMINAL_INFO,
                                                    AsDateTime.FromNow(), false);
                                                    App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(ne);
                                                    isNotifiedPrivacyGuardOFF = true;
                                                }
                                            }
                                        }

                                        // 映像窓タイトルにカメラ名
                                        RecorderAndCamNameTextBlock.Text = @" ";

                                    }
                                    catch (Exception ex)
                                    {
                                        // Failures are logged at ERROR with the full exception
                                        // text, so the remaining queued delegates still run.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.ERROR, "非同期の例外発生 ex = " + ex.ToString());
                                    }
                                }));

                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_CLEAR", false, false, false, _commonData, true);
                            }
                        }
                        
                        // 最終的に有効になった分割モードに合わせてメニュー参照位置を変更します
                        _displayControl.ChangeRaiseNumberOfArea(_commonData._areaMode, _commonData._selectArea, CallControls.MENU, -1);
                    }
                    break;
                // Shows live video from the positions in the command. With no positions, it only
                // switches the split layout.
                case HttpCommandType.DisplayLive:   // カメラ表示
                    {
                        // An empty position list does not build image info. It maps
                        // JudgeScreenType to an area mode, switches the layout to it and ends the
                        // case.
                        if (e.PosInfo.Count <= 0)
                        {
                            AreaModeType areaType = _displayControl.ScreenCntToAreaMode(e.JudgeScreenType);
                            _displayControl.mnuStrokesSwitch(areaType, CallControls.MENU, true, true);
                            break;
                        }
                        // The layout comes straight from the command's screen type, and the
                        // per-area contents come from GetImageInfoFromHttpCommand.
                        svImageInfoNtyData = new SvImageInfoNtyData();
                        svImageInfoNtyData.areaMode = e.JudgeScreenType;
                        bool changeTypePG = false;                                      // プライバシーガードを変更するかのフラグ
                        // The out flag reports whether showing these areas changes the privacy
                        // guard, and it decides the notice below.
                        svImageInfoNtyData.area = _displayControl.GetImageInfoFromHttpCommand(e, out changeTypePG);

                        // The last two flags are true, false here, while the plugin live path
                        // passes false, true.
                        _displayControl.mnuStrokesSwitchEx(svImageInfoNtyData, CallControls.MENU, true, false);

                        // Unlike StopCamera, this notice is raised synchronously on the current
                        // thread, and at most once per command.
                        if (ConstantManager.Lineup != ConstantManager.LineupList.ASM30 && changeTypePG)
                        {
                            ASDBRemoteObjectWrapper.AddSystemErrorLog("SYS_LOG_PRIVACY_GUARD_OFF", 0, 0, 0);
                            NetworkErrorEventArgs ne = new NetworkErrorEventArgs(0, 0, "NW_LOG_PRIVACY_GUARD_OFF", NetworkErrorStatus.STATUS_TERMINAL_INFO,
                                AsDateTime.FromNow(), false);
                            App.MasterWindow.AlarmEventControl.NetworkErrorEventHandler(ne);
                        }
                        break;
                    }
                // Shows a registered group. The master tab runs it through the CU950 group-select
                // path; any other tab forwards the group sequence number over WCF.
                case HttpCommandType.DisplayGroup:  // グループ表示
                    {
                        // Live&Sequence IPルームクライアントへの初期化要求
                        this.LiveIPAssist?.WcfCtl?.SetSeqModeNty(0);

                        // The sequence-mode reset and the frame clear (mode and area both -1) are
                        // sent before the group lookup, so they go out even when the group is
                        // missing or refused.
                        svClearFrameNtyData = new SvClearFrameNtyData();
                        svClearFrameNtyData.mode = -1;
                        svClearFrameNtyData.area = -1;
                        this.LiveIPAssist?.WcfCtl?.ClearFrameNty(svClearFrameNtyData);

                        // グループ情報取得
                        if (ASDBRemoteObjectWrapper.GetExternalGroupInfo(e.GroupNo, ref grpmd) == 0)
                        {
                            // Turns the group's stored screen count into a screen count that is
                            // checked against the registry limit.
                            int screenCnt = LayoutAssistant.GetScreenCount(grpmd.ScreenCount);

                            // GUIの「存在しないグループ」の場合
                            if (GetGroupTreeViewItem(GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, grpmd.GroupSeq) == null)
                            {
                                // A group that is not in the GUI tree view is ignored, with
                                // nothing started and nothing logged.
                                break;
                            }

                            // MASTERの場合
                            if (_tabGrpId == 0)
                            {
                                // 分割数16以上を再生する場合は分割スイッチの値をチェック
                                if (screenCnt > RegistryAssistant.Instance.OperationMaxScreenNumber &&
                                    !ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.HighSpeedPlayback))
                                {
                                    // The master tab refuses groups larger than the registry limit
                                    // unless the HighSpeedPlayback licence option is present. For
                                    // example, with a limit of 16 and a 25-screen group, nothing
                                    // happens.
                                    break;
                                }

                                // CU950のグループ選択と同じ処理をコール
                                Cu950KeyEventArgs cu950 = new Cu950KeyEventArgs(Cu950Function.GROUP_VIEW, e.GroupNo, KeyStatus.SWITCH, null);
                                // Builds a CU950 group-view key event carrying the group number,
                                // so the master tab runs the same code as a hardware group key.
                                cu950Control.CuController_GroupSelect(sender, cu950, CallControls.MENU, true, false);
                            }
                            else
                            {
                                // With no WCF control on a child tab, the group cannot be
                                // forwarded, so the case ends without a log entry.
                                if (this._liveIP_Assist?.WcfCtl == null)
                                {
                                    break;
                                }
                                // グループ番号で送信
                                this._liveIP_Assist?.WcfCtl?.SetStartGroupNty(grpmd.GroupSeq, CallControls.MENU);

                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_GROUP",
                                    false, false, false, _commonData, true);
                            }
                        }
                    }
                    break;

                // Starts a registered sequence at the requested interval or at the default
                // interval, after stopping any sequence already running.
                case HttpCommandType.DisplaySequence:   // シーケンス表示
                    {
                        if (_tabGrpId == 0)
                        {
                            // On the master tab the operation tab item is selected first, and only
                            // the master tab sends sequence mode 3 to the live-IP client.
                            MasterWindow masterWindow = System.Windows.Window.GetWindow(this) as MasterWindow;
                            if (masterWindow != null)
                            {
                                masterWindow.OpeItem.IsSelected = true;
                            }
                            // Live&Sequence IPルームクライアントへの初期化要求
                            this.LiveIPAssist?.WcfCtl?.SetSeqModeNty(3);
                        }

                        // This frame clear is sent on every tab, before the sequence lookup.
                        svClearFrameNtyData = new SvClearFrameNtyData();
                        svClearFrameNtyData.mode = -1;
                        svClearFrameNtyData.area = -1;
                        this.LiveIPAssist?.WcfCtl?.ClearFrameNty(svClearFrameNtyData);

                        // シーケンス情報取得
                        if (ASDBRemoteObjectWrapper.GetExternalSequenceInfo(e.SequenceNo, ref seqmd) == 0)
                        {
                            // GUIの「存在しないシーケンス」の場合
                            AsmTreeViewModel sequenceTreeViewModel =
                                    GetSequenceTreeViewItem(SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, seqmd.SequenceSeq);
                            // A sequence that is not in the GUI tree is ignored. The tree item is
                            // kept because its SequenceInfo is what the master tab starts.
                            if (sequenceTreeViewModel == null)
                            {
                                break;
                            }

                            // 実行中のシーケンスを止めます
                            if (_displayControl.SequenceTimer != null && _displayControl.SequenceTimer.IsEnabled)
                            {
                                // The running timer is stopped and released, and the full-screen
                                // flag is cleared with it. Because of this, the full-screen
                                // reconcile below does not fire after replacing a running
                                // sequence.
                                _displayControl.SequenceTimer.Stop();
                                _displayControl.SequenceTimer = null;
                                // 必要な場合 通常画面に戻します
                                _commonData._flgFullScreenForm = false;
                            }

                            // シーケンスの間隔取得
                            var seqInterval = e.SequenceInterval;
                            // A value of zero or less means no interval was given. The default
                            // then comes from the live monitor settings in milliseconds, so 10000
                            // becomes 10 seconds.
                            if (seqInterval <= 0)
                            {
                                // 間隔が指定されていない時はデフォルト値に変更
                                LiveMonitorSettingModel lm_md = new LiveMonitorSettingModel();
                                ASDBRemoteObjectWrapper.GetLiveMonitorInfo(ref lm_md);

                                // ミリ秒 -> 秒に変換
                                seqInterval = lm_md.SequenceInterval / 1000;
                            }


                            // シーケンス開始
                            if (_tabGrpId == 0)
                            {
                                // The master tab starts the sequence locally with the CU950 call
                                // control.
                                _displayControl.StartSequence(sequenceTreeViewModel.SequenceInfo, seqInterval, CallControls.CU950, true, false);

                                // フルスクリーン処理
                                var bFullScreen = false;
                                // 親ウインドウによって処理を分離
                                Window parentWindow = Window.GetWindow(this);
                                // Reads the real full-screen state from whichever window hosts
                                // this control. Any other window type leaves it false.
                                if (parentWindow is MasterWindow)
                                {
                                    bFullScreen = ((MasterWindow)parentWindow).IsFullscreenMode;
                                }
                                else if (parentWindow is ChildWindow)
                                {
                                    bFullScreen = ((ChildWindow)parentWindow).IsFullscreenMode;
                                }
                                // フルスクリーンの状態とアプリの管理が合っていなかったら、処理を続けます
                                if (_commonData._flgFullScreenForm && !bFullScreen)
                                {
                                    // When _commonData says full screen but the window is not in
                                    // full screen, the full-screen button handler is run with null
                                    // arguments to bring the two back into line.
                                    FullScreenButton_Click(null, null);
                                }

                                // The master path ends here, so it writes no
                                // OPE_LOG_EXTERNAL_COMMAND_SEQ_START entry.
                                this._liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(CallControls.MENU);
                                break;
                            }
                            // 事前にステータスをセットします
                            _commonData.PlayState = PlayStateType.PLAY_MODE;
                            _commonData.SequenceSeq = seqmd.SequenceSeq;
                            _commonData.SequenceInterval = seqInterval;
                            _commonData.GroupSeq = 0;

                            if (this._liveIP_Assist?.WcfCtl == null)
                            {
                                break;
                            }
                            // sequence番号を送信
                            this._liveIP_Assist?.WcfCtl?.SetStartSequenceNty(seqmd.SequenceSeq, CallControls.MENU);

                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_START",
                                    false, false, false, _commonData, true);

                        }
                    }
                    break;

                // Acts only while a sequence timer exists and is enabled. The master tab closes
                // the sequence; a child tab pauses its timer instead of stopping it.
                case HttpCommandType.StopSequence:  // シーケンス 表示終了
                    {
                        if (_displayControl.SequenceTimer != null && _displayControl.SequenceTimer.IsEnabled)
                        {
                            if (_tabGrpId == 0)
                            {
                                ClSequenceCloseNtyEvent(CallControls.MENU, true);
                            }
                            else
                            {
                                // On a child tab, stopping is a forced pause with no IsPause
                                // check. The icons switch to the OFF state only when TabId is
                                // nonzero.
                                _displayControl.SequenceTimer.IsPause = true;
                                if (TabId != 0)
                                {
                                    SequenceIconGrid.Visibility = Visibility.Visible;
                                    SEC_ON.Visibility = Visibility.Hidden;
                                    SEC_OFF.Visibility = Visibility.Visible;

                                    // シーケンスの始動状態を依存元に通知
                                    _liveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.SEQUENCE, (int)SequenceState.Stop);
                                }
                            
                                // On this case, exclusion control is ended only on the child-tab
                                // path.
                                this._liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(CallControls.MENU);

                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_STOP",
                                    false, false, false, _commonData, true);
                            }
                        }
                    }
                    break;
                // Pauses a running sequence once; a sequence that is already paused is left
                // unchanged and not logged again.
                case HttpCommandType.PauseSequence: // シーケンス 一時停止
                    {
                        if (_displayControl.SequenceTimer != null && _displayControl.SequenceTimer.IsEnabled)
                        {
                            // シーケンス停止状態だった場合は変更しない
                            if (!_displayControl.SequenceTimer.IsPause)
                            {
                                _displayControl.SequenceTimer.IsPause = true;
                                if (TabId != 0)
                                {
                                    SequenceIconGrid.Visibility = Visibility.Visible;
                                    SEC_ON.Visibility = Visibility.Hidden;
                                    SEC_OFF.Visibility = Visibility.Visible;

                                    // シーケンスの始動状態を依存元に通知
                                    _liveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.SEQUENCE, (int)SequenceState.Stop);
                                }

                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_PAUSE",
                                    false, false, false, _commonData, true);
                            }
                        }

                        // Exclusion control is ended even when no sequence is running or the pause
                        // is skipped.
                        this._liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(CallControls.MENU);
                    }
                    break;
                // Resumes only a paused, enabled sequence. The icons switch to ON and a Start
                // state is sent when TabId is nonzero.
                case HttpCommandType.RestartSequence:   // シーケンスの再スタート
                    {
                        // 一時停止状態の場合のみ実行する
                        if (_displayControl.SequenceTimer != null
                            && _displayControl.SequenceTimer.IsEnabled
                            && _displayControl.SequenceTimer.IsPause) // ポーズを解除する
                        {
                            _displayControl.SequenceTimer.IsPause = false;

                            if (TabId != 0)
                            {
                                SequenceIconGrid.Visibility = Visibility.Visible;
                                SEC_ON.Visibility = Visibility.Visible;
                                SEC_OFF.Visibility = Visibility.Hidden;
                                // シーケンスの始動状態を依存元に通知
                                _liveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.SEQUENCE, (int)SequenceState.Start);
                            }

                            // ログ書き込み
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SEQ_RESTART",
                                false, false, false, _commonData, true);
                        }

                        // As with pause, exclusion control is ended whether or not anything was
                        // resumed.
                        this._liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(CallControls.MENU);
                    }
                    break;
                // Closes the application without a warning condition. When the main window is not
                // a MasterWindow, only the closed-operation value is set.
                case HttpCommandType.ExitAppForcedly:   // アプリ強制終了
                    {
                        ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.WarningConditionNone;

                        // MainWindow をクローズさせる
                        MasterWindow mw = Application.Current.MainWindow as MasterWindow;
                        if (mw != null)
                        {
                            // The closing flag is set before Close so the master window's closing
                            // code can see the close was ordered from outside. The log line is
                            // written after Close returns.
                            mw.FrmClosingFlg = true;
                            mw.Close();
                            // ログ書き込み
                            if (ConstantManager.Lineup == ConstantManager.LineupList.ASM30)
                            {
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_APP_STOP_ASM30",
                                   false, false, false, _commonData, true);
                            }
                            else
                            {
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_APP_STOP",
                                   false, false, false, _commonData, true);
                            }
                        }
                    }
                    break;

                case HttpCommandType.ShutdownOs:        // OSシャットダウン
                    {
                        // The closed operation is recorded before the main window is closed, so it
                        // is already set while the close runs. The log entry is written after
                        // that.
                        ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.Shutdown;

                        // MainWindow をクローズさせる
                        Application.Current.MainWindow.Close();
                        // ログ書き込み
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SYS_SHUTDOWN",
                            false, false, false, _commonData, true);
                    }
                
                    break;
                
                case HttpCommandType.RestartOs:     // OS再起動
                    {
                        // Same order as shutdown, with Restart recorded as the closed operation.
                        ShutdownManagement.Instance.ClosedOperation = ClosedOperationType.Restart;

                        // MainWindow をクローズさせる
                        Application.Current.MainWindow.Close();
                        // ログ書き込み
                        CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_SYS_RESTART",
                            false, false, false, _commonData, true);
                    }
                    break;
                // Draws an alarm frame in each mappable area of the command, sending one WCF
                // notice pair and one log entry per frame. It is skipped entirely during playback.
                case HttpCommandType.DisplayAlarmFrame: // アラーム枠付き表示
                    {
                        if (_commonData.PlayState == PlayStateType.PLAY_MODE)
                        {
                            break;
                        }
                        int clearAreaNo = -1;
                        foreach (Lorvolin.Bus.Asx.FW.HttpCommandLib.AlarmFrameInfo pitem in e.AlarmFrame)
                        {
                            if (_displayControl.ChangeAreaPsitionForASM30HttpCommand(pitem.position, out clearAreaNo))
                            {
                                // Each notice carries the mapped area, the current split mode as
                                // an int, and the color and effect taken unchanged from the
                                // command.
                                SvAlarmFrameNtyData SvAFND = new SvAlarmFrameNtyData();
                                SvAFND.area = clearAreaNo;
                                SvAFND.mode = (int)_commonData._areaMode;
                                SvAFND.color = pitem.color;
                                SvAFND.effect = pitem.effect;
                                this.LiveIPAssist?.WcfCtl?.AlarmFrameNty(SvAFND);
                                // Each frame is followed by an area refresh request, so three
                                // frames send three frame notices and three refreshes.
                                this.LiveIPAssist?.WcfCtl?.AreaRefleshNty(true);
                                // ログ書き込み
                                CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_ALARMFRAME",
                                    false, false, false, _commonData, true);
                            }
                        }
                    }
                    break;

                // Each fisheye command maps to one receive mode, which is sent to the live-IP
                // client without touching local state or the log.
                case HttpCommandType.StartFishEyeDnamic:
                    fisheyeType = FishEyeReceiveModeType.RECV_MODE_SINGLE_DYNAMIC;
                    this.LiveIPAssist?.WcfCtl?.ChangeFisheyeDecNty(fisheyeType);
                    break;
                case HttpCommandType.StartFishEyeSingle:
                    fisheyeType = FishEyeReceiveModeType.RECV_MODE_SINGLE_FIXED;
                    this.LiveIPAssist?.WcfCtl?.ChangeFisheyeDecNty(fisheyeType);
                    break;
                case HttpCommandType.StartFishEyePan:
                    fisheyeType = FishEyeReceiveModeType.RECV_PANORAMA_MODE;
                    this.LiveIPAssist?.WcfCtl?.ChangeFisheyeDecNty(fisheyeType);
                    break;
                case HttpCommandType.StartFishEyeQuad:
                    fisheyeType = FishEyeReceiveModeType.RECV_QUADVIEW_MODE_1080;
                    this.LiveIPAssist?.WcfCtl?.ChangeFisheyeDecNty(fisheyeType);
                    break;
                case HttpCommandType.StartFishEyeQuad720:
                    fisheyeType = FishEyeReceiveModeType.RECV_QUADVIEW_MODE_720;
                    this.LiveIPAssist?.WcfCtl?.ChangeFisheyeDecNty(fisheyeType);
                    break;
                // Jumps display to the command's play date through the display controller.
                case HttpCommandType.PlaybackToLive:
                    DateTime playDate = e.PlayDateTime;
                    _displayControl.DatePlayCommand(playDate, true);
                    break;
                // The three playback controls call the HDD controller's handlers with null sender
                // and args and the MENU call control, as if the menu issued them.
                case HttpCommandType.ResumePlayback:
                    _hddControl.picGoToLast(null, null, CallControls.MENU, true, false);
                    break;
                case HttpCommandType.PausePlayback:
                    _hddControl.picTemporaryStop(null, null, CallControls.MENU, true, false);
                    break;
                case HttpCommandType.StopPlayback:
                    _hddControl.picStop(null, null, CallControls.MENU, true, false);
                    break;
                case HttpCommandType.DisplayAlarm:
                    {
                        // アラームダイアログ表示
                        MasterWindow mw = Application.Current.MainWindow as MasterWindow;
                        // The dialog and its log entry appear only when the main window is a
                        // MasterWindow; otherwise the command is dropped silently.
                        if (mw != null)
                        {
                            mw.AlarmEventControl.ShowAlarmDialog(e.AlmCtlDataModel.Title, 
                                                        e.AlmCtlDataModel.Message, 
                                                        e.AlmCtlDataModel.Date, 
                                                        e.AlmCtlDataModel.BottomMessage, 
                                                        e.AlmCtlDataModel.Sound);

                            // ログ書き込み
                            CommonControlEvent.OperationLogWriterLap("OPE_LOG_EXTERNAL_COMMAND_DISP_ALARM",
                                        false, false, false, _commonData, true);
                        }
                    }
                    break;

                // Nothing is done beyond the context-menu close above.
                case HttpCommandType.ExitApp:
                    break;

                default:
                    // Unknown command types are only traced.
                    APLog.Print("TRACE", APLog.LogLevel.COW, "LiveMainForm.HttpCommandArrvalExecution() HttpCommandTypeが異常");
                    break;
            }
        }

        //plugin
        public void ASM300PluginCommandArrvalLive(int cameraId)  
        {
            // Shows live video for one camera in a single-area layout, following the same
            // display-switch path as HTTP DisplayLive.
            APLog.Print("TRACE", APLog.LogLevel.COW, "OperationContent.ASM300PluginCommandArrvalLive()");
            try
            {
                // PluginCommand該当枠にライブ表示
                 this.LiveIPAssist?.WcfCtl?.CloseContextMenuNty();
                 // A layout of 1 is sent to the live-IP client before the image info is built.
                 this.LiveIPAssist?.WcfCtl?.CamLayoutNty(1);
                SvImageInfoNtyData svImageInfoNtyData = null;
                svImageInfoNtyData = new SvImageInfoNtyData();

                // 分割数は１のみ
                svImageInfoNtyData.areaMode = 1;

                svImageInfoNtyData.area = _displayControl.GetImageInfoFromPluginCommand(cameraId);

                // Any exception is logged with its message only, at TRACE level, so a failing
                // plugin request leaves the screen as it was at that point.
                _displayControl.mnuStrokesSwitchEx(svImageInfoNtyData, CallControls.MENU, false, true);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.COW, "OperationContent.ASM300PluginCommandArrvalLive() Error = " + ex.Message.ToString() );
            }
        }

        /// <summary>
        /// Plays recorded video for one camera from a given time in a forced single-area layout.
        /// </summary>
        public void ASM300PluginCommandArrvalPlay(int cameraId, DateTime date)
        {
            APLog.Print("TRACE", APLog.LogLevel.COW, "OperationContent.ASM300PluginCommandArrvalPlay()");
            try
            {
                // When the camera lookup fails, this ImageInfo keeps its default values and is
                // still passed to OneStrokePlay.
                ImageInfo imageInfo = new ImageInfo();

                CameraModel cameraModel = null;
                if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref cameraModel) == 0)
                {
                    EquipmentModel equipmentModel = null;
                    ASDBRemoteObjectWrapper.GetEquipmentInfo(cameraModel.EquipmentId, ref equipmentModel);

                    imageInfo.equipmentID = equipmentModel.EquipmentId;
                    imageInfo.equipmentName = equipmentModel.EquipmentName;

                    imageInfo.cameraID = cameraModel.CameraId;
                    imageInfo.cameraCH = cameraModel.ChannelId;
                    imageInfo.cameraName = cameraModel.CameraName;
                    // Marks the source as network equipment for the playback path.
                    imageInfo.type = "NW";
                }

                AsDateTime selectedDate;
                selectedDate = new AsDateTime(date);

                //PluginCommand該当枠に画像表示
  
                //IP通知
                this._commonControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(false);


                // The area-image notice is switched off before playback and the layout change, and
                // switched back on after both, so the client sees only the final state.
                this._commonControl.OneStrokePlay(imageInfo, selectedDate, SdSearchStatus.SdActive, 0);
                // Switches to MODE11_1 after playback starts, because the plugin always uses one
                // split area.
                imageArea_AreaModeChange(AreaModeType.MODE11_1, CallControls.MENU, -1);       // PlugInは分割は１のみ固定
                 this._commonControl.LiveIP_Assist?.WcfCtl?.AreaImageNty(true);
             }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.COW, "OperationContent.ASM300PluginCommandArrvalPlay() Error = " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// アウトサイドインターフェイスのセットアップ
        /// </summary>
        private void SetOutSideInterface()
        {
            // 以前の接続を破棄
            if (_hclHttpCommand != null)
            {
                // The old listener is stopped and disposed before being released, so only one
                // listener instance is held in _hclHttpCommand.
                _hclHttpCommand.Stop();
                _hclHttpCommand.Dispose();
                _hclHttpCommand = null;
            }

            // 新規の接続を開始します
            if (RegistryAssistant.Instance.HttpCommand == true)
            {
                // Port 0 is set until a registry port passes the usability check. Arrivals go to
                // the handler wired on the next line.
                _hclHttpCommand = new HttpCommandListener();
                _hclHttpCommand.ListeningPort = 0;
                _hclHttpCommand.ListeningUri = @"http://+";
                _hclHttpCommand.HttpCommandArrval += new HttpCommandListener.HttpCommandEventHandler(ASM30HttpCommand_HttpCommandArrval);

                // The listener starts only when the configured port is usable and nonzero. A
                // configured port of 0 leaves the listener built but not started.
                if (_hclHttpCommand.CheckUsableListenePort(RegistryAssistant.Instance.HttpCommandPort))
                {
                    _hclHttpCommand.ListeningPort = RegistryAssistant.Instance.HttpCommandPort;

                    if (_hclHttpCommand.ListeningPort != 0)
                    {
                        _hclHttpCommand.Start();
                    }
                }
                else
                {
                    // When the port is unusable, the user is asked: Cancel closes the main window,
                    // while OK goes on with a listener that is kept but never started.
                    if (MessageBox.Show(MainAPResource.FF_MSG_PORTCHACK, MainAPResource.FF_MSG_PORTCHACK_TITLE,
                        MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                    {
                        Application.Current.MainWindow.Close();
                    }
                }
            }
        }

        #endregion
    }
}
