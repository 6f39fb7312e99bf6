/*
 * Receives live-monitor notices (network errors, full-screen changes, live close, group changes
 * and sequence start or pause) and turns them into commands sent through _liveIP_Assist.WcfCtl and
 * into changes on the hosting window. Each public handler sets the APLog suppression note, writes
 * START and END trace lines, and logs any exception by message instead of rethrowing it. The
 * network-error path runs from ClNetworkErrorNtyEvent into NetworkErrorEventHandlerLive, which
 * picks one action per error status and then, under AsmMutex, marks the equipment as no longer
 * waiting in a per-tab shared-memory segment. The group and sequence handlers share the mode
 * fields _groupStatus, _groupSeq, _sequenceStatus and _sequenceSeq, switching between them, and
 * both stop the current SequenceTimer before starting new content.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using Lorvolin.Bus.Asx.FW.DateLib;
    using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
    using Lorvolin.Bus.Asx.FW.Common;
    using System.Windows.Threading;
    using Lorvolin.Bus.Asx.Gui.GuiLib;
    using Lorvolin.Bus.Asx.Logic.Equipments;
    using Lorvolin.Bus.Asx.Logic.Equipments.Common;
    using Lorvolin.Bus.Asx.Gui.LiveMonitorIP;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel;
    using Lorvolin.Bus.Asx.Logic.AsDB;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs;
    using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
    using System.Linq;
    using System.Threading;
    using System.Windows.Markup;
    using System.Diagnostics;
    using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

    /// <summary>
    /// OperationContent.xaml の相互作用ロジック
    /// </summary>
	public partial class OperationContent : Border, IDisposable, IComponentConnector
    {
        #region Event handlers (for Live)

        /// <summary>
        /// WCF ClNetworkNotifyイベント処理メソッド
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(ClNetworkErrorNtyEvent)、
        /// クラス名(OperationContent（クライエントがカメラオーダ側で同一処理の場合はOperation）)
        /// の組み合わせで設定すること。
        /// </summary>
        /// <param name="data">ClNetworkErrorNtyData</param>
        /// <param name="type">ClNetworkErrorNtyData.NetworkErrorType</param>
        public void ClNetworkErrorNtyEvent(ClNetworkErrorNtyData data, ClNetworkErrorNtyData.NetworkErrorType type)
        {
            // 出力ログ抑制ノート設定
            APLog.RnoteOverOPE();
            try
            {
                // 出力ログ抑制ノート設定
                APLog.RnoteOverOPE();
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "[WCF] ClNetworkErrorNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " START");

                int CamId = 0;
                string messageId = "";
                NetworkErrorStatus errInfo = NetworkErrorStatus.NW_LOG_NONE;
                AsDateTime now;
                int equipId;
                bool Status = false;

                // The locals above are all overwritten here from data. A null data throws on the
                // first access, and the catch at the end of this method logs it.
                equipId = data.equipmentID;
                CamId = data.cameraId;
                messageId = data.messageID;
                // The raw number is cast to the enum without any range check. A value that matches
                // no status tested in NetworkErrorEventHandlerLive falls to its final else branch
                // and causes a StopAreaNty.
                errInfo = (NetworkErrorStatus)data.networkErrorInfo;
                // Builds the occurrence time from the time, time zone and summer-time fields
                // carried in the notice.
                now = new AsDateTime(data.occurTime, data.timeZone, data.summertime);
                // Any nonzero appExeState counts as true. For example, 2 and 1 both give Status =
                // true, and only 0 gives false.
                Status = data.appExeState != 0;

                NetworkErrorEventArgs e = new NetworkErrorEventArgs(equipId, CamId, messageId, errInfo, now, Status);
                // The OPE tab hands the error to the alarm control of its MasterWindow. If this
                // content is not hosted in a MasterWindow, Window.GetWindow gives null or another
                // type, and the notice is dropped. Tab types other than OPE and LIVE do nothing
                // here.
                if (_tabName == TabNameType.OPE) {
                    MasterWindow parent = Window.GetWindow(this) as MasterWindow;
                    if (parent != null){
                        parent.AlarmEventControl.NetworkErrorEventHandler(e);
                    }
                } else if (_tabName == TabNameType.LIVE) {

                    // WCF異常通知イベントハンドラ起動（ライブメイン側でエラー発生の場合）
                    this.NetworkErrorEventHandlerLive(e);

                    // IPとISCカメラにおいて、カメラ名が未生成状態（NW_LOG_CAMERAUID_OK以外の時）を伝える。
                    if (e.MessageId != "" && e.MessageId != "NW_LOG_CAMERAUID_OK")
                    {
                         // The popup appears for any non-empty MessageId except
                         // "NW_LOG_CAMERAUID_OK". It always targets App.MasterWindow.OpeItem,
                         // whatever window hosts this content, and it runs after the live handler
                         // has already acted on the status.
                         App.MasterWindow.AlarmEventControl.NetworkErrorPopup(App.MasterWindow.OpeItem, e);
                    }
                }
                // The END line is reached only when nothing above threw. On an exception only the
                // error line below is written.
                APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (Exception ex) {
                // Only ex.Message is logged, so the stack trace is lost.
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Error, "[WCF] ClNetworkErrorNtyEvent()" + ex.Message);
            }
        }

        /// <summary> 
        /// WCF NetworkError.通知のハンドラ(ライブ)
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(NetworkErrorEventHandlerLive())、クラス名(OperationContent)
        /// の組み合わせで設定すること。
        /// </summary> 
        public void NetworkErrorEventHandlerLive(NetworkErrorEventArgs e)
        {
            APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "LiveMonitor.NetworkErrorEventHandler()");

            // Nothing happens unless all of these hold: e is set, a DataContext exists, the live
            // IP side has been created, and the assistant and its WcfCtl are present. Otherwise
            // only the END trace below is written.
            if (e != null) {
                if (this.DataContext != null && IsLiveIpCreated && _liveIP_Assist != null) {
                    // LivemainのWcfCtl取得有り
                    if (_liveIP_Assist?.WcfCtl != null) {
                        // No START line is written by this method. This trace records the
                        // identifiers of the notice before the status is dispatched.
                        APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "LiveMonitor.NetworkErrorEventHandler() " +
                                    "EquipmentId=" + e.EquipmentId.ToString("d") + 
                                    ", CameraId=" + e.CameraId.ToString("d") + 
                                    ", ErrInfo=" + e.NetworkErrorInfo.ToString() + 
                                    ", MessageId=" + e.MessageId);
                        // IP・IscカメラのCameraUID未取得時のログ対応
                        if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_CAMERAUID) {
                            // A missing camera UID asks the live side to restart monitoring of
                            // that camera with StatusOn.
                            _liveIP_Assist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.StatusOn, e.EquipmentId, e.CameraId);
                        } else if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_FEP_CAMSTAT) {
                            // While the sequence timer is running, the restart is not sent now.
                            // The _sequenceRegeneration flag is set instead. When no timer exists
                            // or it is disabled, the restart is sent immediately, as for
                            // NW_LOG_CAMERAUID.
                            if (displayControl.SequenceTimer != null && displayControl.SequenceTimer.IsEnabled) {
                                _commonData._sequenceRegeneration = true;
                            } else {
                                _liveIP_Assist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.StatusOn, e.EquipmentId, e.CameraId);
                            }
                        } else if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_FEPERR) {
                            // NW_LOG_FEPERR sends the ManualLimit fisheye control. The next
                            // branch, NW_LOG_RC_SETUP or NW_LOG_RC, sends nothing but still
                            // reaches the shared-memory update below.
                            _liveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.ManualLimit, e.EquipmentId, e.CameraId);
                        } else if ((e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_RC_SETUP) ||
                                    (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_RC)) {
                        } else if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_RC_ERR) {
                            // NW_LOG_RC_ERR is forwarded as the RCERR fisheye control for the same
                            // equipment and camera.
                            _liveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.RCERR, e.EquipmentId, e.CameraId);
                        } else if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_4K) {
                            // NW_LOG_4K is forwarded as the FourKren fisheye control.
                            _liveIP_Assist?.WcfCtl?.FisheyeCtlNty(SvFisheyeCtlNtyData.FisheyeCtlDataType.FourKren, e.EquipmentId, e.CameraId);
                        } else if ((e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_COM_ERR) ||
                                    (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_ERR_BODY_COL) ||
                                    (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_ERR_BODY_TIMEOUT)) {
                            // All three communication or body errors (COM_ERR, ERR_BODY_COL,
                            // ERR_BODY_TIMEOUT) share one response: a restart of type KeySharkena.
                            _liveIP_Assist?.WcfCtl?.MoniRestartNty(SvMoniRestartNtyData.RestartType.KeySharkena, e.EquipmentId, e.CameraId);
                        } else if (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_FAP_CIPHER) {
                            // area defaults to 0, so a camera not found in _areaInfo is treated
                            // like one shown in area 0.
                            int area = 0;
                            bool seqFlg = true;
                            bool layOut = true;
                           // A running sequence suppresses the cipher dialog entirely.
                           if (displayControl.SequenceTimer != null && displayControl.SequenceTimer.IsEnabled) {
                               seqFlg = false;
                           }
                            //シーケンス中でないときのみ行う
                            for (int gi = 0; gi < _commonData._areaInfo.Length; gi++) {
                                // This finds the first area showing the camera. For example, if
                                // camera 7 is in areas 2 and 5, area becomes 2.
                                if (_commonData._areaInfo[gi].imageInfo.cameraID == e.CameraId) {
                                    area = gi;
                                    break;
                                }
                            }

                         // In multi-area mode the dialog is offered only when the camera sits in
                         // area 0 or was not found. For example, area 3 in a four-area layout sets
                         // layOut to false. In AreaModeType.One, area 3 keeps layOut true, and 3
                         // is passed to SetCipherKeyNty.
                         if (_commonData._areaMode != AreaModeType.One)
                         {
                         	if (area > 0) {
                            	layOut = false;
                            }
                         }
                         // The non-short-circuit & gives the same result as && here, because both
                         // operands are plain bool locals.
                         if (seqFlg & layOut) {
                            // The helper thread only posts the dialog to the Dispatcher, so the
                            // dialog runs on the UI thread. BeginInvoke does not wait, so this
                            // handler continues at once to the mutex step below before the user
                            // answers.
                            Thread thr = new Thread(delegate () {
                                //GUIスレッドで実行
                                this.Dispatcher.BeginInvoke(new Action(() => {
                                    try {
                                        // The dialog is owned by the window that hosts this
                                        // content.
                                        CipherConfirmDialog dialog = new CipherConfirmDialog(Window.GetWindow(this));
                                        // The key is sent only when ShowDialog returns true. It
                                        // carries the Pass1 password, the camera id and the area
                                        // index found above.
                                        if (dialog.ShowDialog().Value){
                                            _liveIP_Assist?.WcfCtl?.SetCipherKeyNty(e.CameraId, dialog.Pass1.Password, area);
                                        }
                                    } catch(Exception ex) {
                                        // Exceptions raised inside the posted callback cannot
                                        // reach any caller's catch, so they are logged here.
                                        APLog.PrintEx("ASM300", APLog.LogLevel.Error, "非同期の例外発生 ex = " + ex.ToString());
                                    }
                                }));
                            });
                           thr.Start();
                        }
                        } else if ((e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_ERR) ||
                                   (e.NetworkErrorInfo == NetworkErrorStatus.NW_LOG_RESPONCE_MOVE)) {
                            // Nothing To Do.(ERR or エリア安定取得不可)
                        } else {
                            // This covers every status not tested above except NW_LOG_ERR and
                            // NW_LOG_RESPONCE_MOVE, which do nothing. The area for the camera is
                            // stopped, and the numeric status value is passed along with true.
                            _liveIP_Assist?.WcfCtl?.StopAreaNty(e.EquipmentId, e.CameraId, (int)e.NetworkErrorInfo, true);
                        }
                        // 異常ステータス通知処理終了を通知する
                        AsmMutex.WaitMutex(AsmMutex.Mutex);

                        // The mutex has just been acquired. The segment follows TabId:
                        // OperationMain1 through OperationMain4 map to SHMEM_WCF_WORK1 through
                        // SHMEM_WCF_WORK4, and any other TabId uses SHMEM_WCF_WORK. For example,
                        // TabId OperationMain2 writes to SHMEM_WCF_WORK2.
                        SharedMemoryName SharedMemory = SharedMemoryName.SHMEM_WCF_WORK;
                        if (TabId == (int)WCF_WORK_KIND.OperationMain1) {
                            SharedMemory = SharedMemoryName.SHMEM_WCF_WORK1;
                        } else if (TabId == (int)WCF_WORK_KIND.OperationMain2) {
                            SharedMemory = SharedMemoryName.SHMEM_WCF_WORK2;
                        } else if (TabId == (int)WCF_WORK_KIND.OperationMain3) {
                            SharedMemory = SharedMemoryName.SHMEM_WCF_WORK3;
                        } else if (TabId == (int)WCF_WORK_KIND.OperationMain4) {
                            SharedMemory = SharedMemoryName.SHMEM_WCF_WORK4;
                        }

                        // Every status branch, including the ones that do nothing, ends here. The
                        // equipment is set to EQUIPMENT_ID_NO_PROC after the branch's own notice
                        // has been sent. The helper catches its own exceptions, so a shared-memory
                        // failure does not keep the release below from running.
                        EquipmentIDProcWaitFlgSetInfoShare(SharedMemory, e.EquipmentId, EQUIPMENT_ID_NO_PROC);

                        // Pairs with the wait above and must follow it on every path through this
                        // block.
                        AsmMutex.ReleaseMutex(AsmMutex.Mutex);
                    }
                }
            }
            // This line is written even when the guards above skipped all processing.
            APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
        }

        /// <summary> 
        /// シェアメモリ「装置ごとの処理待ちフラグ」更新
        /// </summary>
        /// <param name="sharedMemoryName"></param>
        ///        共有メモリ名称
        /// <param name="eqipId"></param>
        ///        装置ＩＤ
        /// <param name="state"></param>
        ///        状態
        private void EquipmentIDProcWaitFlgSetInfoShare(SharedMemoryName sharedMemoryName, int eqipId, int state) {
            try {
                // Writes the state value for one equipment id into the named segment, through
                // SharedMemoryComponent.
                SharedMemoryComponent.EquipmentIDProcWaitFlgSetInfoShare(sharedMemoryName, eqipId, state);
            } catch (Exception ex) {
                // Failures are logged at Trace level and swallowed, so the caller cannot tell
                // whether the flag was written.
                APLog.Print("MainForm", APLog.LogLevel.Trace, "EquipmentIDProcWaitFlgSetInfoShare() ★Exception ex=" + ex.ToString());
            }
        }

        #region Event handlers (WCF)

        /// <summary>
        /// WCF ClFullScreenNotifyイベント処理メソッド
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(ClFullScreenNtyEvent)、
        /// クラス名(OperationContent（クライエントがカメラオーダ側で同一処理の場合はOperation）)
        /// の組み合わせで設定すること。
        /// </summary>
        /// <param name="data">ClFullScreenNtyData</param>
        public void ClFullScreenNtyEvent(ClFullScreenNtyData data)
        {
            try
            {
                // 出力ログ抑制ノート設定
                APLog.RnoteOverOPE();

                APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "[WCF] ClFullScreenNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " START");

                // Reset first, then set by the branch below, so the field always matches the last
                // notice received.
                _fullStatus = false;

                // フルスクリーン状態通知処理
                if (data.fullScreenFlg == true) {
                    // The live side is told 1 for full screen and 0 for normal, and the local flag
                    // is kept in step with that.
                    _liveIP_Assist?.WcfCtl?.FullScreenNty(1);
                    _fullStatus = true;     //set fullscreen flag
                } else {
                    _liveIP_Assist?.WcfCtl?.FullScreenNty(0);
                    _fullStatus = false;
                }

                // The mode is applied to the hosting window: a MasterWindow first, otherwise a
                // ChildWindow. If neither hosts this content, only the live side is notified and
                // _fullStatus is stored.
                Window window = Window.GetWindow(this);
                MasterWindow parent = window as MasterWindow;
                if (parent != null) {
                    // フルスクリーン設定
                    parent.SetFullscreenMode(_fullStatus);

                } else {
                    ChildWindow cParent = window as ChildWindow;
                    if (cParent != null) {
                    // フルスクリーン設定
                    cParent.SetFullscreenMode(_fullStatus);
                    }
                }

                // The END trace is written only after the window mode has been applied without
                // error.
                APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
            } catch (Exception ex) {
                // Any failure, including one from the window update, is logged by message only.
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Error, "[WCF] ClFullScreenNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// WCF ClLiveCloseNtyイベント処理メソッド
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(ClLiveCloseNtyEvent)、
        /// クラス名(OperationContent（クライエントがカメラオーダ側で同一処理の場合はOperation）)
        /// の組み合わせで設定すること。
        /// </summary>
        public void ClLiveCloseNtyEvent()
        {
            // This handler only writes trace lines. It changes no state and sends no notification.
            try
            {
                // 出力ログ抑制ノート設定
                APLog.RnoteOverOPE();
                // The START and END lines come directly after each other because there is no work
                // between them.
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "[WCF] ClLiveCloseNtyEvent() ");

                APLog.Print("WCF   ←", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " START");

                APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
            } catch (Exception ex) {
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Error, "[WCF] ClLiveCloseNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// WCF ClGroupChangeNtyイベント処理メソッド
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(ClGroupChangeNtyEvent)、
        /// クラス名(OperationContent（クライエントがカメラオーダ側で同一処理の場合はOperation）)
        /// の組み合わせで設定すること。
        /// </summary>
        /// <param name="data">ClGroupChangeNtyData</param>
        public void ClGroupChangeNtyEvent(ClGroupChangeNtyData data)
        {
            try
            {
                // 出力ログ抑制ノート設定
                APLog.RnoteOverOPE();

                APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "[WCF] ClGroupChangeNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " START");

                // Switches to group mode before data is checked. Even a null data or an unknown
                // group clears the sequence state, and _sequenceSeq is set to -1.
                _groupStatus = true;
                _sequenceStatus = false;
                _sequenceSeq = -1;

                // Any existing timer, running or paused, is reported to the live side as sequence
                // off, stopped and discarded. The full-screen form flag is cleared at the same
                // time.
                if (_displayControl.SequenceTimer != null) {
                    _liveIP_Assist?.WcfCtl?.SequenceStateNty(false);
                    _displayControl.SequenceTimer.Stop();
                    _displayControl.SequenceTimer = null;
                    _commonData._flgFullScreenForm = false;
                }

                if (data != null) {
                    // The group is looked up by GroupNo in the tree's item source. If no node
                    // matches, nothing further happens, but the reset above stays in effect.
                    AsmTreeViewModel node = this.GetGroupTreeViewItem(this.GroupTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, data.GroupNo);

                    if (node != null) {
                        // Locally the group is remembered by GroupNo, while the live side receives
                        // the node's GroupSeq.
                        _groupSeq = data.GroupNo;

                        // The order is group change, then area images off, then all areas stopped.
                        // The stop comes after the group switch because of the reconnection rule
                        // noted on the next line.
                        _liveIP_Assist?.WcfCtl?.GroupChangeNty(node.GroupInfo.GroupSeq);
                        _liveIP_Assist?.WcfCtl?.AreaImageNty(false);
                        _liveIP_Assist?.WcfCtl?.StopAllAreaNty(0);  // カメラが接続するグループが変わると再接続できないため

                        // personCam becomes true if any camera entry has an EquipmentId above 0.
                        // For example, entries with ids 0, 0 and 3 give CamLayoutNty(1), and all
                        // zeros give CamLayoutNty(0).
                        bool personCam = false;
                        foreach (CameraGroupDataModel cameraGroupData in node.GroupInfo.CameraGroupData) {
                            if (cameraGroupData.EquipmentId > 0)
                                personCam = true;
                        }
                        if (personCam == true)
                            _liveIP_Assist?.WcfCtl?.CamLayoutNty(1);
                        else
                            _liveIP_Assist?.WcfCtl?.CamLayoutNty(0);

                        // Starts live display of the group, passing data.callControl. The other
                        // arguments are fixed.
                        _displayControl.StartGroupLive(node.GroupInfo, false, data.callControl,"",false,DATEMD.NONE);
 
                        //ページャーを表示する場合、特殊稼動中・キャプチャービュー稼動中かのステータスを上位に送る
                        // (操作本体の左右画像を回転する機能用)
                        MasterWindow mainWindow = Application.Current.MainWindow as MasterWindow;
                        // The state is reported only when the application's main window is a
                        // MasterWindow and TabId is above OperationMain. The area-mode list holds
                        // the single mode derived from the group's ScreenCount.
                        if (mainWindow != null && TabId > (int)WCF_WORK_KIND.OperationMain) {
                            int screenCount = LayoutAssistant.GetScreenCount(node.GroupInfo.ScreenCount);
                            List<AreaModeType> areaModeList = new List<AreaModeType> {
                                _displayControl.ScreenCntToAreaMode(node.GroupInfo.ScreenCount)
                            };
                            mainWindow.SendLiveMonitorState(TabId, screenCount, areaModeList);
                        }
                    }
                }

                // As in the other handlers, END is logged only when the group switch finished
                // without an exception.
                APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
            } catch (Exception ex) {
                // Failures from the tree lookup or from starting the group are logged here by
                // message.
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Error, "[WCF] ClGroupChangeNtyEvent()" + ex.Message);
            }
        }



        /// <summary>
        /// WCF ClSequenceNtyイベント処理メソッド
        /// 別スレッドから起動してくるため、APLog出力抑制ノート設定
        /// WorkerThreadと関数名(ClSequenceNtyEvent)、
        /// クラス名(OperationContent（クライエントがカメラオーダ側で同一処理の場合はOperation）)
        /// の組み合わせで設定すること。
        /// </summary>
        /// <param name="data">ClSequenceNtyData</param>
        /// <param name="type">SequenceType</param>
        public void ClSequenceNtyEvent(ClSequenceNtyData data, ClSequenceNtyData.SequenceType type)
        {
            try
            {
                // 出力ログ抑制ノート設定
                APLog.RnoteOverOPE();

                APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "[WCF] ClSequenceNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " START");

                // Only Start and StartStop are handled. Other sequence types just produce the
                // START and END traces.
                switch (type)
                {
                    case ClSequenceNtyData.SequenceType.Start:
                    {
                        // Records a user-level note that the sequence is starting.
                        APLog.RnoteOverUSER("シーケンス 開始");
                        APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "LiveMainForm.mnuSequenceToolStripMenuItem_Click()");
                        // Entering sequence mode clears the group selection, the reverse of what
                        // ClGroupChangeNtyEvent does.
                        _groupStatus = false;
                        _groupSeq = -1;
                        _sequenceStatus = true;
                        try
                        {
                            // Unlike the group handler, the old timer is replaced only when
                            // IsEnabled is true. A disabled timer is left in place for
                            // StartSequence to deal with.
                            if (_displayControl.SequenceTimer != null && _displayControl.SequenceTimer.IsEnabled)
                            {
                                _displayControl.SequenceTimer.Stop();
                                _displayControl.SequenceTimer = null;
                                _commonData._flgFullScreenForm = false;
                            }
                            // If no sequence node matches SequenceSeq, nothing is started locally.
                            // The thread below still runs and reports Start to the live side.
                            AsmTreeViewModel seqNode = this.GetSequenceTreeViewItem(this.SequenceTreeView.ItemsSource as IEnumerable<AsmTreeViewModel>, data.SequenceSeq);
                            if (seqNode != null)
                            {
                                // シーケンス情報を保持
                                _sequenceSeq = data.SequenceSeq;
                                bool personCam = false;
                                // personCam looks across every camera group in the sequence, so
                                // one equipment camera in any step selects layout 1.
                                foreach (CameraGroupModel currCameraGroupModel in seqNode.SequenceInfo.SeqCameraGroupData) {
                                    foreach (CameraGroupDataModel cameraGroupData in currCameraGroupModel.CameraGroupData) {
                                        if (cameraGroupData.EquipmentId > 0)
                                            personCam = true;
                                    }
                                }
                                if (personCam == true)
                                    _liveIP_Assist?.WcfCtl?.CamLayoutNty(1);
                                else
                                    _liveIP_Assist?.WcfCtl?.CamLayoutNty(0);

                                // The interval comes from the combo box for the current _tabGrpId,
                                // 0 through 4. Any other id leaves interval at 0.
                                int interval = 0;
                                 switch (_tabGrpId) {
                                    case 0:
                                        interval = (int)SequenceIntervalComboBox.SelectedValue;
                                        break;
                                    case 1:
                                        interval = (int)SequenceIntervalComboBoxLive1.SelectedValue;
                                        break;
                                    case 2:
                                        interval = (int)SequenceIntervalComboBoxLive2.SelectedValue;
                                        break;
                                    case 3:
                                        interval = (int)SequenceIntervalComboBoxLive3.SelectedValue;
                                        break;
                                    case 4:
                                        interval = (int)SequenceIntervalComboBoxLive4.SelectedValue;
                                        break;
                                }
                                // A stored interval above 2 always wins. For example, a
                                // SequenceInterval of 5 is used whatever the combo shows, while 2
                                // or less keeps the combo value.
                                if (_commonData.SequenceInterval > 2) {
                                        interval = _commonData.SequenceInterval;
                                }
                                _displayControl.StartSequence(seqNode.SequenceInfo, interval);
                                //ページャーを表示する場合、特殊稼動中・キャプチャービュー稼動中かのステータスを上位に送る
                                // (操作本体の左右画像を回転する機能用)
                                MasterWindow mainWindow = Application.Current.MainWindow as MasterWindow;
                                if (mainWindow != null && TabId > (int)WCF_WORK_KIND.OperationMain)
                                {
                                    // Finds the largest screen count across the sequence's groups
                                    // and the distinct area modes, in the order first seen. For
                                    // example, counts of 4, 9 and 4 give a maximum of 9.
                                    int maxScreenCount = 0;
                                    List<AreaModeType> areaModeList = new List<AreaModeType>();
                                    foreach (CameraGroupModel currCameraGroupModel in seqNode.SequenceInfo.SeqCameraGroupData)
                                    {
                                        int screenCount = LayoutAssistant.GetScreenCount(currCameraGroupModel.ScreenCount);
                                        if (maxScreenCount < screenCount)
                                            maxScreenCount = screenCount;
                                        AreaModeType areaModeType = _displayControl.ScreenCntToAreaMode(currCameraGroupModel.ScreenCount);
                                        if (!areaModeList.Contains(areaModeType)) {
                                            areaModeList.Add(areaModeType);
                                        }
                                    }
                                    // These values are stored in _commonData before being sent
                                    // upward, so other code reading them sees the same values.
                                    _commonData.SequenceMaxCount = maxScreenCount;
                                    _commonData.SequenceAreaModeList = areaModeList;
                                    mainWindow.SendLiveMonitorState(TabId, maxScreenCount, areaModeList);
                                }
                            }
                            // The three notices are sent on a background thread in this order:
                            // sequence on, sequence Start, then the end of exclusion control for
                            // data.callControl. The handler does not wait for them.
                            Thread thr = new Thread(() => {
                                // シーケンス状態通知
                                _liveIP_Assist?.WcfCtl?.SequenceStateNty(true);
                                // シーケンス通知
                                _liveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.Start, data.SequenceSeq);
                                _liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(data.callControl);
                            });
                            thr.Start();
                        }  
                        catch
                        {
                            // The rethrow reaches the outer catch, which logs the message and
                            // skips the END trace.
                            throw;
                        }

                        break;
                    }

                    // SequenceSeq carries the pause state here: 1 pauses, and any other value
                    // resumes.
                    case ClSequenceNtyData.SequenceType.StartStop:
                    {
                        APLog.Print(LogTag.TRACE, APLog.LogLevel.Trace, "LiveMainForm.mnuSequenceStartStopToolStripMenuItem_Click()");
                        // シーケンス状態
                        if (data.SequenceSeq == 1) {      // 1：一時停止
                            // 操作ログ出力（一時停止）
                            OperationLogWriter.Write(OPELOG_ID.OPE_LOG_LIVE_STOP_SEQUENCE, 0, 0, OPELOG_FORM_LIVE);
                            // If SequenceTimer is null here, the dereference throws and the outer
                            // catch logs it. In that case neither the icons nor the notices below
                            // are updated.
                            _displayControl.SequenceTimer.IsPause = true;
                            _commonData._flgFullScreenForm = false;
                            // The pause and resume icons are shown only on tabs other than
                            // OperationMain. A pause shows SEC_OFF and hides SEC_ON.
                            if (TabId != (int)WCF_WORK_KIND.OperationMain) {
								SequenceIconGrid.Visibility = Visibility.Visible;        
                                SEC_ON.Visibility = Visibility.Hidden;
                                SEC_OFF.Visibility = Visibility.Visible;
                            }



                        } else {                                      // 0：シーケンス再開
                            // 操作ログ出力（再開）
                            OperationLogWriter.Write(OPELOG_ID.OPE_LOG_LIVE_START_SEQUENCE, 0, 0, OPELOG_FORM_LIVE);
                            // Resuming clears IsPause but leaves _flgFullScreenForm as it was.
                            _displayControl.SequenceTimer.IsPause = false;
                            if (TabId != (int)WCF_WORK_KIND.OperationMain) {
                                SequenceIconGrid.Visibility = Visibility.Visible;
                                SEC_ON.Visibility = Visibility.Visible;
                                SEC_OFF.Visibility = Visibility.Hidden;
                            }
                        }
                        // Both the pause and the resume path report type Stop with the received
                        // state value, 1 or 0. Unlike Start, both notices are sent synchronously
                        // on this thread.
                        _liveIP_Assist?.WcfCtl?.SequenceNty(SvSequenceNtyData.SequenceType.Stop, data.SequenceSeq);
                        _liveIP_Assist?.WcfCtl?.EndExclusionCtlNty(data.callControl);

                        break;
                    }

                    // Types other than Start and StartStop change nothing.
                    default:
                        break;
                }

                // The END trace is skipped when any case above threw.
                APLog.Print("WCF   \u3000", APLog.LogLevel.Trace, MethodBase.GetCurrentMethod().Name + " END");
            } catch (Exception ex) {
                // The catch also receives the exception rethrown by the Start case.
                APLog.Print(LogTag.TRACE, APLog.LogLevel.Error, "[WCF] ClSequenceNtyEvent()" + ex.Message);
            }
        }


        #endregion

        #endregion
    }
}
