/*
 * Handles server notifications for the live monitor form and applies each one to uiaImageArea or
 * to the form's own state. Most handlers call APLog.RnoteOverLIVEIP, then use BeginInvoke to post
 * the real work to the UI thread and return at once, so the caller never waits for the screen
 * update. SvCamDateTimeReqEvent instead runs on the calling thread, because it must fill its ref
 * argument before it returns. Several restart handlers share one gate: they act only when
 * uiaImageArea is stopped or _LiveMonitorIPIdx is 0, and they clear every stream's check result if
 * the area is playing afterwards. Each handler logs START and END, ends the process on
 * OutOfMemoryException and only logs any other exception.
 */
using System;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.Gui.GuiLib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// LiveMainFormIPクラス
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        /// <summary>
        /// Applies a reset-selection notification. The three reset cases act only while
        /// uiaImageArea.SelectFrame is true, so with no selected frame they do nothing. The mute
        /// case skips that check and copies data.val straight into Mute. A type outside the four
        /// cases only produces the START and END log lines.
        /// </summary>
        public void SvResetSelNtyEvent(SvResetSelNtyData.ResetType type, SvResetSelNtyData data)
        {
            // APLog.RnoteOverLIVEIP is called here on the notifying thread and again inside the
            // posted delegate, on the UI thread.
            APLog.RnoteOverLIVEIP();
            // BeginInvoke queues the delegate on the form's UI thread, which owns uiaImageArea,
            // and this method returns before the delegate runs. The call sits outside the try, so
            // anything BeginInvoke itself throws goes back to the caller.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    // START and END bracket the work, so a START with no END in the log marks a
                    // handler that threw.
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvResetSelNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvResetSelNtyData.ResetType.ResetSelectAlarm:
                            if (uiaImageArea.SelectFrame == true)
                            {
                                uiaImageArea.AlarmResetSelectArea();
                            }
                            break;
                        case SvResetSelNtyData.ResetType.ResetSelectError:
                            if (uiaImageArea.SelectFrame == true)
                            {
                                uiaImageArea.ErrorResetSelectArea();
                            }
                            break;
                        case SvResetSelNtyData.ResetType.ResetSelectManualAlarm:
                            if (uiaImageArea.SelectFrame == true)
                            {
                                uiaImageArea.ManualAlarmSelectArea();
                            }
                            break;
                        case SvResetSelNtyData.ResetType.ResetSelectMute:
                            uiaImageArea.Mute = data.val;
                            break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // Running out of memory is treated as unrecoverable. The full exception text
                    // is logged, the log is closed so the entry is kept, and the process exits
                    // with code 0.
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with only ex.Message, and the notification is
                    // dropped without retry.
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvResetSelNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Restarts the camera given by data.equipmentId and data.cameraId through
        /// RestartFromNoGood. The body matches the RestartNogood case of SvMoniRestartNtyEvent but
        /// reads the fields of SvRestartNogoodNtyData.
        /// </summary>
        public void SvRestartNogoodNtyEvent(SvRestartNogoodNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvRestartNogoodNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // Gate shared by the restart handlers: the restart runs when the area is
                    // stopped, and always when _LiveMonitorIPIdx is 0. For example, index 0 while
                    // playing restarts, index 2 while playing ignores the notice, and index 2
                    // while stopped restarts.
                    if ((uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Stop
                        || this._LiveMonitorIPIdx == 0))
                    {
                        uiaImageArea.RestartFromNoGood(data.equipmentId, data.cameraId);

                        // PlayState is read again after the restart, so the check sees the state
                        // RestartFromNoGood left behind. All stream check results are cleared only
                        // when playback is running.
                        if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                        {
                            // 全ストリームのチェック結果をクリア
                            this.ClearStreamCheckedFlag();
                        }

                        // Refresh repaints the form and its child controls right away instead of
                        // waiting for the next paint message.
                        this.Refresh();
                    }
                    
                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvRestartNogoodNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Starts or stops audio receive or send. A data.val of 0 stops and 1 starts; any other
        /// value, or a type outside the two cases, changes nothing.
        /// </summary>
        public void SvSoundNtyEvent(SvSoundNtyData.SoundType type, SvSoundNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // AudioArea is read on the notifying thread, before anything is posted. When it is
            // false, nothing is queued and not even the START line is logged.
            if (uiaImageArea.AudioArea == true)
            {
                this.BeginInvoke(new Action(() =>
                {
                    APLog.RnoteOverLIVEIP();

                    try
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvSoundNtyEvent() ");
                        APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                        switch (type)
                        {
                            case SvSoundNtyData.SoundType.SoundReceived:
                                if (data.val == 0)
                                {
                                    uiaImageArea.StopReceive();
                                }
                                else if (data.val == 1)
                                {
                                    uiaImageArea.StartReceive();
                                }
                                break;
                            case SvSoundNtyData.SoundType.SoundSend:
                                if (data.val == 0)
                                {
                                    uiaImageArea.StopSend();
                                }
                                else if (data.val == 1)
                                {
                                    uiaImageArea.StartSend();
                                }
                                break;
                        }

                        APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                    }
                    catch (OutOfMemoryException ex)
                    {
                        APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                        APLog.Close();
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvSoundNtyEvent()" + ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// Deletes and restarts the area for data.equipmentId and data.cameraId, passing false as
        /// the third argument of DeleteAreaAndRestart.
        /// </summary>
        public void SvDelAndRestartNtyEvent(SvDelAndRestartNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvDelAndRestartNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // Unlike the handlers above, this one checks the gate on the notifying thread and
                // posts only the restart. The try covers the check and the posting, but not
                // exceptions raised inside the posted delegate. END is logged before the posted
                // work has run.
                if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Stop
                        || this._LiveMonitorIPIdx == 0)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        uiaImageArea.DeleteAreaAndRestart(data.equipmentId, data.cameraId, false);

                        // This runs on the UI thread after DeleteAreaAndRestart returns, so it
                        // sees the play state the restart left behind.
                        if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                        {
                            // 全ストリームのチェック結果をクリア
                            this.ClearStreamCheckedFlag();
                        }
                    }));
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvDelAndRestartNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same gate and posting as SvDelAndRestartNtyEvent but passes true to
        /// DeleteAreaAndRestart and never clears the stream check results.
        /// </summary>
        public void SvDelAreaImageInfoNtyEvent(SvDelAndRestartNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvDelAreaImageInfoNtyEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Stop
                        || this._LiveMonitorIPIdx == 0)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        uiaImageArea.DeleteAreaAndRestart(data.equipmentId, data.cameraId, true);
                    }));
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvDelAreaImageInfoNtyEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Fills statusNtyData with the time of the selected area. It runs on the calling thread
        /// with no BeginInvoke, because the ref argument must hold the answer when the method
        /// returns.
        /// </summary>
        public void SvCamDateTimeReqEvent(ref ClGetStatusNtyData statusNtyData)
        {
            try
            {
                APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvCamDateTimeReqEvent() ");
                APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                ClCamDateTimeNtyData ntyData = null;

                // With no selected frame, camDateTimeNtyData keeps whatever the caller put there.
                // With a selected frame but a null SelectAreaTime, it is set to null.
                if (uiaImageArea.SelectFrame == true)
                {
                    AsDateTime time = uiaImageArea.SelectAreaTime;
                    // ReferenceEquals tests for null directly and ignores any == operator that
                    // AsDateTime may define.
                    if (!ReferenceEquals(time, null))
                    {
                        ntyData = new ClCamDateTimeNtyData();

                        // The time is sent as its GMT value plus the time zone and summer-time
                        // flag, not as a local time.
                        ntyData.selectAreaTime = time.Gmt;
                        ntyData.timeZone = time.TimeZone;
                        ntyData.summertime = time.Summertime;
                    }

                    statusNtyData.camDateTimeNtyData = ntyData;
                }

                APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvCamDateTimeReqEvent()" + ex.Message);
            }
        }

        /// <summary>
        /// Switches the monitor state. A val of 1 selects AlarmState; every other value, including
        /// 0 and negatives, selects NothingState.
        /// </summary>
        public void SvAlarmLinkageNtyEvent(int val)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
                {
                    APLog.RnoteOverLIVEIP();

                    try
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvAlarmLinkageNtyEvent() ");
                        APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                        if (val == 1)
                        {
                            ChageMonitaState(LiveMainFormIP.MonitaStateType.AlarmState);
                        }
                        else
                        {
                            ChageMonitaState(LiveMainFormIP.MonitaStateType.NothingState);
                        }

                        APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                    }
                    catch (OutOfMemoryException ex)
                    {
                        APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                        APLog.Close();
                        Environment.Exit(0);
                    }
                    catch (Exception ex)
                    {
                        APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvAlarmLinkageNtyEvent()" + ex.Message);
                    }
                }));
        }

        /// <summary>
        /// Carries both kinds of restart in one notification and sends each through the same gate
        /// and steps as SvDelAndRestartNtyEvent or SvRestartNogoodNtyEvent. Here the gate is
        /// checked on the UI thread. A RestartType outside the two cases is only logged.
        /// </summary>
        public void SvMoniRestartNtyEvent(SvMoniRestartNtyData.RestartType type, SvMoniRestartNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvMoniRestartNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        // ソケットバッファオーバー
                        case SvMoniRestartNtyData.RestartType.RestartSocketOver:
                            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Stop
                                || this._LiveMonitorIPIdx == 0)
                            {
                                // Makes the same DeleteAreaAndRestart call, with false, as
                                // SvDelAndRestartNtyEvent. Unlike the RestartNogood branch, this
                                // branch does not call Refresh.
                                uiaImageArea.DeleteAreaAndRestart(data.EquipmentId, data.CameraId, false);

                                if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                                {
                                    // 全ストリームのチェック結果をクリア
                                    this.ClearStreamCheckedFlag();
                                }
                            }
                            break;
                        case SvMoniRestartNtyData.RestartType.RestartNogood:
                            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Stop
                                || this._LiveMonitorIPIdx == 0)
                            {
                                uiaImageArea.RestartFromNoGood(data.EquipmentId, data.CameraId);

                                if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
                                {
                                    // 全ストリームのチェック結果をクリア
                                    this.ClearStreamCheckedFlag();
                                }

                                this.Refresh();
                            }
                            break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvMoniRestartNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Sets cameraExists to true only for val 1; any other value sets it to false.
        /// </summary>
        public void SvCamLayoutNtyEvent(int val)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvCamLayoutNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    this.cameraExists = (val == 1) ? true : false;

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvCamLayoutNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Applies the area mode and the monitor state carried by val.
        /// </summary>
        public void SvAlarmAutoRetNtyEvent(SvAlarmAutoRetNtyData val)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvAlarmAutoRetNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // A value of -1 keeps the current AreaMode; any other number is cast directly
                    // to AreaModeType.
                    if (val.areaMode != -1)
                    {
                        uiaImageArea.AreaMode = (ImageAreaUC.AreaModeType)val.areaMode;
                    }

                    // A value of 0 selects NothingState and every other value selects GroupState;
                    // this handler never sets AlarmState.
                    if (val.monitaStateType == 0)
                    {
                        ChageMonitaState(LiveMainFormIP.MonitaStateType.NothingState);
                    }
                    else
                    {
                        ChageMonitaState(LiveMainFormIP.MonitaStateType.GroupState);
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvAlarmAutoRetNtyEvent()" + ex.Message);
                }
            }));
        }

        /// <summary>
        /// Clears the video display. VideoOffAll clears the whole layout together with its group
        /// menus; VideoOffSingle clears only the image area.
        /// </summary>
        public void SvVideoOffNtyEvent(SvVideoOffNtyData.VideoOffType type, SvVideoOffNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                try
                {
                    APLog.Print("TRACE", APLog.LogLevel.Info, "[WCF] SvVideoOffNtyEvent() ");
                    APLog.Print("WCF   ←", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // The UI thread's culture is set from SettingData.Instance.Culture before
                    // LocRM.GetString below, so the menu caption comes out in the configured
                    // language. If the culture name is not valid, the CultureInfo constructor
                    // throws and the outer catch logs it before anything is cleared.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SettingData.Instance.Culture);

                    switch (type)
                    {
                        case SvVideoOffNtyData.VideoOffType.VideoOffAll:
                            {
                                // This trace text names the menu click handler, not this method.
                                APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.mnuGroupToolStripMenuItem_Click()");

                                // The operation log is written only when _LiveMonitorIPIdx is 0. A
                                // _LiveMonitorIdx of 10 selects OPELOG_FORM_MAIN as the form id;
                                // any other value selects OPELOG_FORM_LIVE.
                                if (this._LiveMonitorIPIdx == 0)
                                {
                                    if (this._LiveMonitorIdx == 10)
                                    {
                                        OperationLogWriter.Write("OPE_LOG_ALLCLEAR", 0, 0, OPELOG_FORM_MAIN);
                                    }
                                    else
                                    {
                                        OperationLogWriter.Write("OPE_LOG_ALLCLEAR", 0, 0, OPELOG_FORM_LIVE);
                                    }
                                }

                                try
                                {
                                    // The finally restores the normal cursor even when a step
                                    // throws. The bare catch rethrows unchanged, so the outer
                                    // handlers still log the error or exit.
                                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                                    // Sequencing is shown as stopped, its menu item is disabled,
                                    // and the group menu and group sequence checks are cleared,
                                    // all before the image area itself is cleared.
                                    this.mnuSequenceStartStopToolStripMenuItem.Text = this.LocRM.GetString("LIV_MNU_SEQUENCESTOP");
                                    this.mnuSequenceStartStopToolStripMenuItem.Enabled = false;
                                    this.ClearsCheckingOfGroupMnue();
                                    this.ClearsCheckingOfGroupSequence();

                                    this.uiaImageArea.Clear();

                                    this.Refresh();
                                    // cameraExists ends up false, the same state
                                    // SvCamLayoutNtyEvent sets for any val other than 1.
                                    this.cameraExists = false;
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Default;
                                }

                                break;
                            }

                        case SvVideoOffNtyData.VideoOffType.VideoOffSingle:
                            {
                                APLog.Print("TRACE", APLog.LogLevel.Info, "LiveMainFormIP.mnuGroupToolStripMenuItem_Click()");

                                // Unlike VideoOffAll, this case writes the operation log on every
                                // call, always with OPELOG_FORM_LIVE, and leaves the group menu
                                // and sequence checks as they are.
                                OperationLogWriter.Write("OPE_LOG_ALLCLEAR", 0, 0, OPELOG_FORM_LIVE);

                                try
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                                    this.mnuSequenceStartStopToolStripMenuItem.Text = this.LocRM.GetString("LIV_MNU_SEQUENCESTOP");
                                    this.mnuSequenceStartStopToolStripMenuItem.Enabled = false;

                                    this.uiaImageArea.Clear();

                                    this.Refresh();
                                    this.cameraExists = false;
                                }
                                catch
                                {
                                    throw;
                                }
                                finally
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Default;
                                }
                            }
                            break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.Info, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.Fatal, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print("TRACE", APLog.LogLevel.Fatal, "[WCF] SvVideoOffNtyEvent()" + ex.Message);
                }
            }));
        }
    }
}
