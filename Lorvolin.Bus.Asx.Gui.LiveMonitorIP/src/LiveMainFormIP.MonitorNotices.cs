/*
 * Applies notifications that the logs tag as WCF calls to the live monitor form's menus and its
 * uiaImageArea control, covering full screen, display-information checks, sequence run and stop,
 * group selection, playback restart, EV mode, face frames, select-frame moves and motion-detection
 * frames. Seven of the nine handlers post their work through BeginInvoke, so control updates run
 * on the form's UI thread and the caller returns at once. SvFullScreenNtyEvent and
 * SvGroupChangeNtyEvent instead run on the calling thread. Most handlers read an integer val where
 * 1 means on, and they share form state such as _LiveMonitorIdx, tmrSequenceEnabled and
 * uiaImageArea. An OutOfMemoryException is logged, the log is closed and the process exits, except
 * in the group handler, which rethrows every exception after logging it.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.RegistryLib;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP {
    public partial class LiveMainFormIP : System.Windows.Forms.Form {

        #region ImageAreaUCイベント

        /// <summary>
        /// 全画面表示通知
        /// </summary>
        public void SvFullScreenNtyEvent(int val) {

            APLog.RnoteOverLIVEIP();
            try {
                APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvFullScreenNtyEvent() ");
                APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "LiveMainFormIP.mnuAllScreenToolStripMenuItem_CheckStateChanged()");

                APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");
                // A val of 1 checks the matching full-screen menu item, and any other value,
                // including 0 or a negative number, unchecks it.
                if (val == 1) {
                    // The item to change depends on the monitor index. Index 10 picks an item by
                    // lineup: lineup 290 uses the main-menu full-screen item, and any other lineup
                    // uses the context-menu all-screen item. Every other index, 11 included, uses
                    // the main-menu all-screen item.
                    if (_LiveMonitorIdx == 10) {
                        if ((int)ConstantManager.Lineup == 290) {
                            mnuFullScreenToolStripMenuItem.Checked = true;
                        } else {
                            cmnAllScreenStripMenuItem.Checked = true;
                        }
                    } else if (_LiveMonitorIdx == 11) {
                        mnuAllScreenToolStripMenuItem.Checked = true;
                    } else {
                        mnuAllScreenToolStripMenuItem.Checked = true;
                    }
                } else {
                    if (_LiveMonitorIdx == 10) {
                        if ((int)ConstantManager.Lineup == 290) {
                            mnuFullScreenToolStripMenuItem.Checked = false;
                        } else {
                            cmnAllScreenStripMenuItem.Checked = false;
                        }
                    } else if (_LiveMonitorIdx == 11) {
                        mnuAllScreenToolStripMenuItem.Checked = false;
                    } else {
                        mnuAllScreenToolStripMenuItem.Checked = false;
                    }
                }
                APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");

            } catch (OutOfMemoryException ex) {
                // Running out of memory ends the process: the critical entry is printed, the log
                // is closed, and Environment.Exit then ends the process with exit code 0.
                APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);

            } catch (Exception e) {
                // Any other exception is only logged with its message and is not passed back to
                // the caller.
                APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvFullScreenNtyEvent()" + e.Message);
            }
        }

        #endregion

        #region CtlMonitaEvent

        public void SvMoniCheckNtyEvent(SvMoniCheckNtyData.MoniCheckType type, SvMoniCheckNtyData data) {
            APLog.RnoteOverLIVEIP();
            // The work is queued on the form's UI thread with BeginInvoke, so this method returns
            // before the menus change. Exceptions thrown inside the lambda are handled by its own
            // try block, not by the caller.
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvMoniCheckNtyEvent() ");
                APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");
                try {

                    // The type selects which display option the notification targets. A type value
                    // without a case changes nothing, but the END line is still logged.
                    switch (type) {
                        case SvMoniCheckNtyData.MoniCheckType.Group:
                            // m_parentMessage is true only while the menu check is being set, and
                            // it is cleared before the break.
                            m_parentMessage = true;
                            if (data.val == 1) {
                                mnuInfomationGroupToolStripMenuItem.Checked = true;
                            } else {
                                mnuInfomationGroupToolStripMenuItem.Checked = false;
                            }
                            m_parentMessage = false;
                            break;
                        case SvMoniCheckNtyData.MoniCheckType.Camera:
                            m_parentMessage = true;
                            if (data.val == 1) {
                                // For the camera option, the image area's information overlay and
                                // the menu check are set together, so the two stay in step.
                                uiaImageArea.ImageInformation = true;
                                mnuInfomationCameraToolStripMenuItem.Checked = true;

                            } else {
                                uiaImageArea.ImageInformation = false;
                                mnuInfomationCameraToolStripMenuItem.Checked = false;
                            }
                            m_parentMessage = false;
                            break;
                        case SvMoniCheckNtyData.MoniCheckType.Avmd:
                            // _firstAvmdFrame is raised for the whole AVMD update and cleared once
                            // both menu items hold their final state.
                            _firstAvmdFrame = true;

                            // Worked values: val 1 sets frame mode 1 with only mnuAvmdFrame
                            // checked; val 2 sets mode 2 with only mnuAvmdFrame2 checked; any
                            // other value sets mode 0 with both unchecked. The two items are never
                            // left checked together.
                            if (data.val == 1) {
                                uiaImageArea.AvmdFrameValid = 1;
                                // Each Checked property is written only when it differs from the
                                // target, so an item already in the right state is not assigned
                                // again.
                                if (!mnuAvmdFrame.Checked) {
                                    mnuAvmdFrame.Checked = true;
                                }
                                if (mnuAvmdFrame2.Checked) {
                                    mnuAvmdFrame2.Checked = false;
                                }
                                APLog.PrintEx("AVMD情報変更", APLog.LogLevel.INFOMATION, "mnuAvmdFrame = " + mnuAvmdFrame.Checked.ToString());
                                APLog.PrintEx("AVMD情報変更", APLog.LogLevel.INFOMATION, "mnuAvmdFrame2 = " + mnuAvmdFrame2.Checked.ToString());
                            } else if (data.val == 2) {
                                uiaImageArea.AvmdFrameValid = 2;
                                if (mnuAvmdFrame.Checked) {
                                    mnuAvmdFrame.Checked = false;
                                }
                                if (!mnuAvmdFrame2.Checked) {
                                    mnuAvmdFrame2.Checked = true;
                                }
                                APLog.PrintEx("AVMD情報変更", APLog.LogLevel.INFOMATION, "mnuAvmdFrame = " + mnuAvmdFrame.Checked.ToString());
                                APLog.PrintEx("AVMD情報変更", APLog.LogLevel.INFOMATION, "mnuAvmdFrame2 = " + mnuAvmdFrame2.Checked.ToString());

                            } else {
                                // The fallback branch does not log the resulting menu states,
                                // unlike the val 1 and val 2 branches.
                                uiaImageArea.AvmdFrameValid = 0;
                                if (mnuAvmdFrame.Checked) {
                                    mnuAvmdFrame.Checked = false;
                                }
                                if (mnuAvmdFrame2.Checked) {
                                    mnuAvmdFrame2.Checked = false;
                                }
                            }
                            _firstAvmdFrame = false;
                            break;
                        case SvMoniCheckNtyData.MoniCheckType.AvmdTrace:
                            // The trace-line and face cases only update menu checks. The matching
                            // image-area flags are set separately by SvAvmdCheckNtyEvent and
                            // SvFaceflameCheckNtyEvent.
                            if (data.val == 1) {
                                mnuAvmdTraceLine.Checked = true;


                            } else {
                                mnuAvmdTraceLine.Checked = false;

                            }
                            break;
                        case SvMoniCheckNtyData.MoniCheckType.Face:
                            if (data.val == 1) {
                                mnuFaceFrame.Checked = true;


                            } else {
                                mnuFaceFrame.Checked = false;

                            }

                            break;

                    }
                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvMoniCheckNtyEvent()" + e.Message);
                }
            }));
        }

        #endregion

        #region MonitorEvent

        /// <summary>
        /// シーケンス変更
        /// </summary>
        /// <param name="data"></param>
        public void SvSequenceNtyEvent(SvSequenceNtyData data, SvSequenceNtyData.SequenceType type) {
            APLog.RnoteOverLIVEIP();
            // The sequence change is marshalled to the UI thread in the same way, and the lambda
            // captures data and type.
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvSequenceNtyEvent() ");

                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");
                    // The UI culture is taken from the settings before any menu text is assigned,
                    // so culture-dependent lookups such as the LocRM strings below follow the
                    // configured culture.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(SettingData.Instance.Culture);
                    switch (type) {
                        // Invoke starts the sequence whose SequenceSeq matches data. Any group or
                        // sequence checks are cleared first, so at most the matched sequence item
                        // ends up checked.
                        case SvSequenceNtyData.SequenceType.Invoke:


                            APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "LiveMainForm.mnuSequenceToolStripMenuItem_Click()");
                            try {
                                // The wait cursor stays on for the whole switch, and the finally
                                // block restores the default cursor even when a step throws.
                                this.Cursor = Cursors.WaitCursor;
                                ClearsCheckingOfGroupMnue();
                                ClearsCheckingOfGroupSequence();
                                SequenceListMenuItem item = null;
                                // The loop casts every drop-down entry to SequenceListMenuItem, so
                                // the list is expected to hold only that type. The first entry
                                // with an equal SequenceSeq is used.
                                foreach (SequenceListMenuItem ite in mnuSequenceChangToolStripMenuItem.DropDownItems) {

                                    if (ite.SequenceSeq == data.SequenceSeq) {
                                        item = ite;
                                        break;
                                    }
                                }
                                // When nothing matches, no item is checked and
                                // _sequenceListMenuItem keeps its earlier value. The form still
                                // switches to sequence state below.
                                if (item != null) {
                                    item.Checked = true;
                                    _sequenceListMenuItem = item;
                                }
                                // After the state is set, the sequence image information is
                                // rebuilt, click-driven screen changes are turned off, and the
                                // start/stop item is enabled with the stop label.
                                this._monitaStateType = MonitaStateType.SequenceState;
                                SetSeqImageInfoDictionary();
                                uiaImageArea.ClickScreenChanges = false;


                                mnuSequenceStartStopToolStripMenuItem.Text = LocRM.GetString("LIV_MNU_SEQUENCESTOP");
                                mnuSequenceStartStopToolStripMenuItem.Enabled = true;
                                tmrSequenceEnabled = true; //リジューム要求を停止

                            }catch {

                                throw;
                            } finally {
                                // The cursor is reset here, and any exception then reaches the
                                // outer catch, where it is logged.
                                this.Cursor = Cursors.Default;
                            }
                            break;
                        case SvSequenceNtyData.SequenceType.Restart:
                            // In the Restart case SequenceSeq is used as a flag: 1 stops the
                            // sequence and shows the resume label, and any other value restarts it
                            // and shows the stop label.
                            if (data.SequenceSeq == 1) {
                                tmrSequenceEnabled = false; //シーケンス停止
                                mnuSequenceStartStopToolStripMenuItem.Text = LocRM.GetString("LIV_MNU_SEQUENCERESUMPTION");
                            } else {
                                tmrSequenceEnabled = true; //シーケンス再開
                                mnuSequenceStartStopToolStripMenuItem.Text = LocRM.GetString("LIV_MNU_SEQUENCESTOP");
                            }
                            break;

                    }
                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvSequenceNtyEvent()" + e.Message);
                }
            }));
        }

        /// <summary>
        /// グループ変更
        /// </summary>
        /// <param name="data"></param>
        public void SvGroupChangeNtyEvent(SvGroupChangeNtyData data) {
            // Unlike most handlers here, this one is not posted through BeginInvoke, so it runs on
            // whichever thread raised the notification. It also rethrows after logging.
            APLog.RnoteOverLIVEIP();
            try {
                APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvGroupChangeNtyEvent() ");
                APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");

                Thread.CurrentThread.CurrentUICulture = new CultureInfo(SettingData.Instance.Culture);


                this.Cursor = Cursors.WaitCursor;
                GroupListMenuItem item = null;
                // Changing the group leaves sequence mode in the menus: the start/stop item gets
                // the stop label and is disabled, and the group and sequence checks are cleared.
                mnuSequenceStartStopToolStripMenuItem.Text = LocRM.GetString("LIV_MNU_SEQUENCESTOP");
                mnuSequenceStartStopToolStripMenuItem.Enabled = false;
                ClearsCheckingOfGroupMnue();

                ClearsCheckingOfGroupSequence();


                //選択状態に変更

                foreach (GroupListMenuItem gl in from ToolStripItem x in mnuGroupChangToolStripMenuItem.DropDownItems where x.GetType() != typeof(ToolStripSeparator) select x) {
                    // Separators are excluded by exact type before the cast. Every remaining entry
                    // must be a GroupListMenuItem, and the first one whose GroupSeq equals
                    // data.groupSeq is chosen.
                    if (gl.GroupSeq == data.groupSeq) {
                        item = gl;
                        break;
                    }
                }

                // When no group matches, every group and sequence check stays cleared.
                if (item != null) {
                    item.Checked = true;
                }

                APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
            } catch (Exception e) {
                APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvGroupChangeNtyEvent()" + e.Message);
                // The exception is rethrown to the caller after it is logged, and the finally
                // block below still restores the cursor.
                throw;
            } finally {
                this.Cursor = Cursors.Default;

            }

        }

        /// <summary>
        /// 再スタート
        /// </summary>
        /// <param name="data"></param>
        public void SvRestartAllAreaNtyEvent(SvRestartAllAreaNtyData data) {
            APLog.RnoteOverLIVEIP();
            // Restart notifications are also applied on the UI thread through BeginInvoke.
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvRestartAllAreaNtyEvent() ");
                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");

                    // The raw integer is cast straight to PlayStateType without a range check, so
                    // its meaning depends on that enum's numeric values.
                    ImageAreaUC.PlayStateType val = (ImageAreaUC.PlayStateType)data.val;
                    // 停止電文の時は無条件に停止、再開の場合は、4ストリームの場合は４つ目から受信された電文で再発行を実施
                    if (val == ImageAreaUC.PlayStateType.Stop || _LiveMonitorIPIdx == 0) {
                        // Worked cases: a Stop notification is applied at any _LiveMonitorIPIdx,
                        // while a Play notification with _LiveMonitorIPIdx 2 skips this block and
                        // leaves playback unchanged. The new state is assigned before Restart is
                        // called.
                        uiaImageArea.PlayState = val;
                        uiaImageArea.Restart();

                        //ストリーム使用済フラグをクリアする
                        if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play) {

                            // PlayState is read again after Restart, so the stream-used flags are
                            // cleared only if playback is in the Play state at that point.
                            ClearStreamCheckedFlag();
                        }
                    }
                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvRestartAllAreaNtyEvent()" + e.Message);
                }
            }));

        }

        /// <summary>
        /// EV情報変更通知
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void SvEvmodeCheckNtyEvent(SvEvmodeCheckNtyData.EvmodeCheckType type, SvEvmodeCheckNtyData data) {
            APLog.RnoteOverLIVEIP();
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvEvmodeCheckNtyEvent() ");
                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");

                    // A val of 1 turns EV mode on and any other value turns it off. Only the Mnu
                    // type also mirrors the result in mnuEvMode, so other types change just the
                    // image area.
                    if (data.val == 1) {
                        uiaImageArea.EvModeValid = 1;
                        if (uiaImageArea.SelectAreaElectronicZoom != ImageAreaUC.ElectronicZoomType.OneTimes) {
                            // Turning EV mode on forces electronic zoom back to OneTimes by
                            // calling the click handler directly with a null sender and null
                            // arguments, so that handler must not depend on either argument.
                            cmnElectronicZoom1_Click(null, null);
                        }
                        if (type == SvEvmodeCheckNtyData.EvmodeCheckType.Mnu) {
                            mnuEvMode.Checked = true;
                        }
                    } else {
                        uiaImageArea.EvModeValid = 0;
                        if (type == SvEvmodeCheckNtyData.EvmodeCheckType.Mnu) {
                            mnuEvMode.Checked = false;
                        }
                    }

                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvEvmodeCheckNtyEvent()" + e.Message);
                }
            }));
        }

        /// <summary>
        /// 顔検出枠通知
        /// </summary>
        /// <param name="data"></param>
        public void SvFaceflameCheckNtyEvent(SvFaceflameCheckNtyData data) {
            APLog.RnoteOverLIVEIP();
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvFaceflameCheckNtyEvent() ");
                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");
                    // A val of 1 enables face frames through SetFaceFrameValid, and any other
                    // value sets FaceFrameValid to 0 directly.
                    if (data.val == 1) {
                        bool isClick = false;
                        // The click flag passed along is true only when _LiveMonitorIdx is 10. For
                        // example, index 11 enables the frames with isClick false.
                        if (_LiveMonitorIdx == 10) {
                            isClick = true;
                        }
                        uiaImageArea.SetFaceFrameValid(1, isClick);
                    } else {
                        uiaImageArea.FaceFrameValid = 0;
                    }
                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvFaceflameCheckNtyEvent()" + e.Message);
                }
            }));
        }
        /// <summary>
        /// 表示位置移動通知
        /// </summary>
        /// <param name="data"></param>
        public void SvSelectFrameModeChangeNtyEvent(SvSelectFrameModeChangeNtyData data) {
            APLog.RnoteOverLIVEIP();
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvSelectFrameModeChangeNtyEvent() ");
                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");
                    // A null payload is skipped without an error, and only the START and END lines
                    // are logged.
                    if (data != null) {
                        ImageAreaUC.AreaModeType broadcasteAreaMode = (ImageAreaUC.AreaModeType)data.areaMode;
                        // The broadcast area mode and area number are mapped to a child layout
                        // number, and -1 means the area has no place in this monitor's layout.
                        int childLayoutNo = FullAreaNoToChildLayoutNo(broadcasteAreaMode, data.selectArea);
                        // Nothing changes unless the move value differs from the current one, so a
                        // repeated notification with the same move is ignored. The new value is
                        // stored even when the layout number is -1.
                        if (data.move != uiaImageArea.SelectFrameMove) {
                            uiaImageArea.SelectFrameMove = data.move;
                            if (childLayoutNo != -1) {
                                // A forced area click is made only when the sender marks the move
                                // as coming from a click, and only when the layout number is
                                // valid.
                                if (data.isClickEvent) {
                                    uiaImageArea.ForceAreaClick();
                                }

                                #region "４ＰＴＺモードの場合"
                                // The 4PTZ frame is redrawn only in Full area mode, after the
                                // fish-eye receive and decode modes for the current select
                                // position have been looked up.
                                if (broadcasteAreaMode == ImageAreaUC.AreaModeType.Full) {
                                    ImageAreaUC.FishEyeReceiveModeType receiveType;
                                    ImageAreaUC.FishEyeDecodeModeType decodeType;
                                    uiaImageArea.GetFishEyeMode(uiaImageArea.SelectPositon, out receiveType, out decodeType);
                                    //(受信方式が"撮影時4分割" かつ 復号方式が"4分割画像）" )
                                    if ((receiveType == ImageAreaUC.FishEyeReceiveModeType.NoConversionMode && decodeType == ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4)
                                        // または 受信方式が "変換後画像受信(4分割)"
                                        || receiveType == ImageAreaUC.FishEyeReceiveModeType.FishEyeCrop4) {
                                        //位置移動に伴う４ＰＴＺ枠の再描画
                                        uiaImageArea.Delete4PtzFrame(childLayoutNo);
                                        // The old frame is deleted before the new one is drawn, so
                                        // only the frame at the moved position remains.
                                        uiaImageArea.Draw4PtzFrame(childLayoutNo);
                                    }
                                }
                                #endregion
                            }
                        }
                    }

                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvSelectFrameModeChangeNtyEvent()" + e.Message);
                }
            }));
        }

        /// <summary>
        /// 動体情報枠表示通知
        /// </summary>
        /// <param name="data"></param>
        public void SvAvmdCheckNtyEvent(SvAvmdCheckNtyData.AvmdType type, SvAvmdCheckNtyData data) {
            APLog.RnoteOverLIVEIP();
            BeginInvoke(new Action(() => {
                APLog.RnoteOverLIVEIP();
                try {
                    APLog.Print("TRACE", APLog.LogLevel.INFOMATION, "[WCF] SvAvmdCheckNtyEvent() ");
                    APLog.Print("WCF   " + "←", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " START");

                    // These switches set only the image-area flags and leave the menu checks to
                    // SvMoniCheckNtyEvent. A type value without a case leaves both flags as they
                    // are.
                    switch (type) {
                        case SvAvmdCheckNtyData.AvmdType.AvmdFrame:
                            // The frame flag keeps the values 1 and 2, and any other value is
                            // stored as 0. For example, val 3 turns the motion-detection frame
                            // off.
                            if (data.val == 1) {
                                uiaImageArea.AvmdFrameValid = 1;
                            } else if (data.val == 2) {
                                uiaImageArea.AvmdFrameValid = 2;
                            } else {
                                uiaImageArea.AvmdFrameValid = 0;
                            }
                            break;
                        case SvAvmdCheckNtyData.AvmdType.TraceLine:
                            // The trace line has only two states: 1 turns it on, and every other
                            // value turns it off.
                            if (data.val == 1) {

                                uiaImageArea.TraceLineValid = 1;
                            } else {
                                uiaImageArea.TraceLineValid = 0;
                            }
                            break;
                    }

                    APLog.Print("WCF   " + "　", APLog.LogLevel.INFOMATION, MethodBase.GetCurrentMethod().Name + " END");
                } catch (OutOfMemoryException ex) {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Critical, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                } catch (Exception e) {
                    APLog.Print("TRACE", APLog.LogLevel.Critical, "[WCF] SvAvmdCheckNtyEvent()" + e.Message);
                }
            }));
        }

        #endregion
    }
}
