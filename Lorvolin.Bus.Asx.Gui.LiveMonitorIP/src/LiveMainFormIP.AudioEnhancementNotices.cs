/*
 * Receives notifications and requests for the live monitor form and applies them to the image area
 * control `uiaImageArea`. Most notification handlers queue their work onto the form's UI thread
 * with `BeginInvoke` and return at once. The pan-tilt close, life-check, distortion-correction and
 * SD-backup handlers run on the calling thread instead; the two requests among them return their
 * value directly. Shared fields tie the handlers together: `_exAudioIconAlwaysDispleayMode` is
 * written by `TranStartStop` and read by `CamToneStartStop`, and `_prevState`/`_prevSpeed` are
 * zeroed by `Speed` and read by the visibility enhancement handler to choose between a full apply
 * and a parameter-only update. Every handler logs START and END, ends the process on
 * `OutOfMemoryException`, and logs and drops any other exception.
 */
namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    #region using
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    using Lorvolin.Bus.Asx;
    using Lorvolin.Bus.Asx.Gui;
    using Lorvolin.Bus.Asx.FW.APLogLib;

    using System.Reflection.Emit;
    using System.Drawing.Text;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
    using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;

    #endregion

    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region"WCFイベントハンドラー"

        #region 転送用音声解析を開始/停止を受信
        /// <summary>
        /// 転送用音声解析を開始/停止を受信
        /// </summary>
        public void SvExtractionAudioNtyEvent(SvExtractionAudioNtyData.AudioType type, SvExtractionAudioNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // `BeginInvoke` queues the body on the form's UI thread and returns without waiting,
            // so the notifier gets no result and no exception from the work below. `type` and
            // `data` are captured by the lambda and read only when it runs.
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvExtractionAudioNtyEvent() ");
                    APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // Dispatches on the audio notice type; a type with no case here is logged as
                    // START/END and otherwise ignored.
                    switch (type)
                    {
                        case SvExtractionAudioNtyData.AudioType.TranStartStop:

                            // Every audio case except `Speed` repeats this two-level gate:
                            // `_LiveMonitorIdx` must be 10 or 11 and `_LiveMonitorIPIdx` must be
                            // 0, or the notice is dropped without any screen change.
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    //画面動作
                                    int data_int = Convert.ToInt32(data.settingMode);

                                    // `CheckMenuClose` is asked with the raw value before any mode
                                    // is changed, so when it answers true the menu area is closed
                                    // first and the icon mode is switched afterwards.
                                    if (uiaImageArea.CheckMenuClose(data_int))
                                    {
                                        cmnImageArea.Close();
                                    }

                                    // Mapping of the raw value: 1 turns the extraction audio mode
                                    // on; 2 turns it on and sets the always-display flag; 3 clears
                                    // only that flag and leaves the mode as it was; any other
                                    // value, for example 0, turns the mode off without touching
                                    // the flag.
                                    if (data_int == 1)
                                    {
                                        uiaImageArea.SetExtractionAudioMode(true);
                                    }
                                    else if (data_int == 2)
                                    {
                                        uiaImageArea.SetExtractionAudioMode(true);
                                        _exAudioIconAlwaysDispleayMode = true;
                                    }
                                    else if (data_int == 3)
                                    {
                                        // Value 3 does not call `SetExtractionAudioMode`, so the
                                        // icon keeps its current state. Only the later
                                        // `CamToneStartStop` handling sees the cleared flag.
                                        _exAudioIconAlwaysDispleayMode = false;
                                    }
                                    else
                                    {
                                        uiaImageArea.SetExtractionAudioMode(false);

                                    }
                                }
                            }
                            break;

                        case SvExtractionAudioNtyData.AudioType.MuteLR_L:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    // Unlike `TranStartStop`, this case checks `data` for null
                                    // before reading `settingMode`. A null notice changes nothing.
                                    if (data != null)
                                    {
                                        //画面動作
                                        if (Convert.ToInt32(data.settingMode) == 1)
                                        {
                                            // Only the value 1 turns the left mute on; every other
                                            // value, such as 0 or 2, turns it off.
                                            uiaImageArea.SetExtractionAudio(ImageAreaUC.ExtractionAudioType.MuteLR_L, true);
                                        }
                                        else
                                        {
                                            uiaImageArea.SetExtractionAudio(ImageAreaUC.ExtractionAudioType.MuteLR_L, false);
                                        }
                                    }
                                }
                            }
                            break;

                        // Same handling as `MuteLR_L`, applied to the right channel.
                        case SvExtractionAudioNtyData.AudioType.MuteLR_R:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        //画面動作
                                        if (Convert.ToInt32(data.settingMode) == 1)
                                        {
                                            uiaImageArea.SetExtractionAudio(ImageAreaUC.ExtractionAudioType.MuteLR_R, true);
                                        }
                                        else
                                        {
                                            uiaImageArea.SetExtractionAudio(ImageAreaUC.ExtractionAudioType.MuteLR_R, false);
                                        }
                                    }
                                }
                            }
                            break;



                        case SvExtractionAudioNtyData.AudioType.MicOnOff:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        //画面動作
                                        int data_int = Convert.ToInt32(data.settingMode);
                                        // The raw integer is handed on unmapped; `SetVoiceClear`
                                        // decides what each value means.
                                        uiaImageArea.SetVoiceClear(data_int);
                                    }
                                }
                            }
                            break;

                        case SvExtractionAudioNtyData.AudioType.StateGet:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    // Needs no payload, so `data` is not read and may be null.
                                    uiaImageArea.ReloadExtractionAudioInfo();
                                }
                            }
                            break;

                        case SvExtractionAudioNtyData.AudioType.ListUp:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    // Like `StateGet`, this case ignores `data` and only asks the
                                    // image area to register its extraction audio information.
                                    uiaImageArea.RegExtractionAudioInfo();
                                }
                            }
                            break;

                        case SvExtractionAudioNtyData.AudioType.SelectAllow:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        // The value is first turned into an int and then into a
                                        // bool, so 0 gives false and any non-zero value, for
                                        // example 2 or -1, gives true.
                                        bool allow = Convert.ToBoolean(Convert.ToInt32(data.settingMode));
                                        // The return value is discarded here; only the
                                        // `CamToneStartStop` case below feeds it onward.
                                        uiaImageArea.CheckSelectAreaExtractionAudioEnable(allow);
                                    }
                                }
                            }
                            break;
                        case SvExtractionAudioNtyData.AudioType.NR:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        //画面動作
                                        int data_int = Convert.ToInt32(data.settingMode);
                                        // The noise reduction level is passed through as the raw
                                        // integer.
                                        uiaImageArea.SetNoiseReduction(data_int);
                                    }
                                }
                            }
                            break;
                        case SvExtractionAudioNtyData.AudioType.Speed:
                            // `Speed` is the one audio case with no Live gate. Any non-null notice
                            // zeroes both fields, whatever its content. With both at 0, the
                            // visibility enhancement handler's choice then depends on its own
                            // `settingMode` alone.
                            if (data != null)
                            {
                                _prevState = 0;
                                _prevSpeed = 0;
                            }
                            break;
                        case SvExtractionAudioNtyData.AudioType.GroupID:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        //画面動作
                                        int data_int = Convert.ToInt32(data.settingMode);
                                        // The group ID is forwarded as the raw integer.
                                        uiaImageArea.SetExtractionAudioGroupID(data_int);
                                    }
                                }
                            }
                            break;
                        case SvExtractionAudioNtyData.AudioType.CamToneStartStop:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        bool data_int = Convert.ToBoolean(Convert.ToInt32(data.settingMode));

                                        // The requested on/off value is checked against the
                                        // selected area. The returned result, not the request, is
                                        // what gets executed and later shown.
                                        bool result = uiaImageArea.CheckSelectAreaExtractionAudioEnable(data_int);
                                        uiaImageArea.ExecExtractionAudio(result);

                                        // メニュー表示アイコンの表示を更新
                                        ImageAreaUC.FishEyeReceiveModeType mode;
                                        ImageAreaUC.FishEyeDecodeModeType mode2;
                                        // The count from the current area mode is replaced by
                                        // `GetScreenCount` with `OneMode`, and that final count
                                        // selects which area numbers are returned.
                                        int _iDisplayCount = AreaModeToScreenCnt(uiaImageArea.AreaMode);
                                        ImageAreaUC.AreaModeType iDisp = ImageAreaUC.AreaModeType.OneMode;
                                        _iDisplayCount = GetScreenCount(_iDisplayCount, iDisp);
                                        int[] AreaNo = uiaImageArea.ScreenCompnent.GetAreaNo(_iDisplayCount);
                                        // Only the first area number is examined. An empty array
                                        // would throw here, and the general catch below would log
                                        // it, skipping the icon update.
                                        uiaImageArea.GetFishEyeMode(AreaNo[0], out mode, out mode2);
                                        // The icon follows the result only while the
                                        // always-display flag set by `TranStartStop` value 2 is
                                        // on. Value 3 turns it off, and from then on this block is
                                        // skipped.
                                        if (_exAudioIconAlwaysDispleayMode)
                                        {
                                            // The icon is updated only for a panorama receive
                                            // mode, or for DePan with decoding off. Any other
                                            // fish-eye combination leaves the icon as it was.
                                            if (mode == ImageAreaUC.FishEyeReceiveModeType.Panorama || (mode == ImageAreaUC.FishEyeReceiveModeType.DePan && mode2 == ImageAreaUC.FishEyeDecodeModeType.Off))
                                            {
                                                uiaImageArea.SetExtractionAudioMode(result);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case SvExtractionAudioNtyData.AudioType.SpVolume:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    if (data != null)
                                    {
                                        //画面動作
                                        int data_int = Convert.ToInt32(data.settingMode);
                                        // The speaker volume value is passed through unchanged to
                                        // `ChgMicVolume`.
                                        uiaImageArea.ChgMicVolume(data_int);
                                    }
                                }
                            }
                            break;

                        case SvExtractionAudioNtyData.AudioType.ListUpForProtocol:
                            if (_LiveMonitorIdx == 10 || _LiveMonitorIdx == 11)
                            {
                                //Liveの実行中の状態でないと動作しない
                                if (_LiveMonitorIPIdx == 0)
                                {
                                    // The mode is only ever turned on here. When the check returns
                                    // false, nothing is turned off.
                                    if (uiaImageArea.CheckExtractionAudioIconMode())
                                    {
                                        uiaImageArea.SetExtractionAudioMode(true);
                                    }
                                }
                            }
                            break;
                    }

                    // Reached only when no exception was thrown, so a missing END line in the log
                    // marks a failed notice.
                    APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    // The catch order matters: this handler must stay before the general one,
                    // since C# rejects a catch that follows a broader catch for the same
                    // exception. The process exits with code 0 after the log is closed.
                    APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    // Any other exception keeps only its message in the log and is swallowed, so
                    // the UI loop keeps running.
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvExtractionAudioNtyEvent()" + ex.Message);
                }
            }));

        }

        #endregion

        #region パンチルト制御ブロックからの強制クローズを受信
        /// <summary>
        /// パンチルト制御ブロックからの強制クローズを受信
        /// </summary>
        public void SvASR500PantiltCloseNtyEvent()
        {
            //[高負荷時の無応答対策]RnoteOverLIVEIPを追加
            APLog.RnoteOverLIVEIP();
            // No `BeginInvoke` here, so the pan-tilt reset runs on the caller's thread and
            // finishes before this method returns.
            try
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvASR500PantiltCloseNtyEvent() ");
                APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // ASR パンチルト制御
                uiaImageArea.ASR500PanTiltReset();

                APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }

            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvASR500PantiltCloseNtyEvent()" + ex.Message);
            }
        }

        #endregion//パンチルト制御ブロックからの強制クローズを受信

        #region LiveMonitorの起存確認受信
        /// <summary>
        /// Liveness reply. It returns _LiveMonitorIPIdx, or -1 if the window-message timeout flag is
        /// set or an exception other than OutOfMemoryException is thrown. It answers on the calling thread, so the reply does not
        /// wait behind the UI message queue.
        /// </summary>
        public int SvLifeCheckReqEvent()
        {
            //[高負荷時の無応答対策]RnoteOverLIVEIPを追加
            APLog.RnoteOverLIVEIP();
            // The -1 default is what the caller gets for the timeout flag and for a caught
            // exception alike, so a reply of -1 cannot tell the two apart.
            int ret = -1;
            try
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvLifeCheckReqEvent() ");
                APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");
                if (_wndMsgTimeoutError)
                {
                    ret = -1;
                }
                else
                {
                    // Otherwise the reply is the current `_LiveMonitorIPIdx` value as it is at
                    // this moment, which may be 0 or any other index.
                    ret = _LiveMonitorIPIdx;
                }
                APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvLifeCheckReqEvent()" + ex.Message);
                ret = -1;
            }
            return ret;
        }
        #endregion//LiveMonitorの起存確認受信

        #region 画面全体の表示クリア受信
        /// <summary>
        /// Resets one display area to an empty, non-live image on the UI thread, after resetting
        /// pan-tilt control. It then puts the image area back into the Live play state and
        /// refreshes the fish-eye close count.
        /// </summary>
        public void SvAreaClearNtyEvent(SvAreaClearNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();

                // Created before the `try` block, so the blank image description exists even if
                // the pan-tilt reset throws.
                ImageAreaUC.ImageInfo imageInfo = new ImageAreaUC.ImageInfo();
                try
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvAreaClearNtyEvent() ");
                    APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    // ASR パンチルト制御
                    uiaImageArea.ASR500PanTiltReset();

                    // Zero IDs, empty strings and `isLive` false make up the blank image that
                    // `StartLiveSingularImage` puts into the area given by `data.area`.
                    imageInfo.equipmentID = 0;
                    imageInfo.equipmentName = "";
                    imageInfo.equipmentType = 0;
                    imageInfo.cameraID = 0;
                    imageInfo.cameraCH = 0;
                    imageInfo.cameraName = "";
                    imageInfo.type = "";
                    imageInfo.iconType = "";
                    imageInfo.additionImageInfo.alarmMessage = "";
                    imageInfo.getTarget = 0;
                    imageInfo.streamType = 0;
                    imageInfo.isLive = false;

                    // 指定の1エリアを再セットアップ
                    uiaImageArea.StartLiveSingularImage(imageInfo, (int)data.area);

                    // 大エリアの状態から戻っていること
                    uiaImageArea.PlayState = ImageAreaUC.PlayStateType.Live;
                    // Set only after the area is re-set up and `PlayState` is Live, so
                    // `CheckDisplayFishEye(0)` counts against the cleared layout.
                    _fishEyeFormCloseCount = CheckDisplayFishEye(0);

                    APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvAreaClearNtyEvent()" + ex.Message);
                }
            }));
        }
        #endregion//画面全体の表示クリア受信

        #region 遮蔽対応を受信
        /// <summary>
        /// Applies visibility enhancement, mask, text and camera text notices to the image area on
        /// the UI thread. The choice between a full apply and a parameter-only update is made from
        /// `_prevState`, `_prevSpeed` and the notice's `settingMode`.
        /// </summary>
        public void SvVisibleEnhancementNtyEvent(SvVisibleEnhancementNtyData.EnhancementType type, SvVisibleEnhancementNtyData data)
        {
            // Area mode and selected area are copied on the calling thread. The value -1 stays
            // when `data` is null, and it later fails the cropping checks.
            int iAreaMode = -1;
            int iSelectArea = -1;
            if (data != null)
            {
                iAreaMode = data.areaMode;
                iSelectArea = data.selectArea;
            }

            // Unlike the other queued handlers, this one does not call `RnoteOverLIVEIP` before or
            // inside the queued work.
            this.BeginInvoke(new Action(() =>
            {
                try
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvVisibleEnhancementNtyEvent() ");
                    APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvVisibleEnhancementNtyData.EnhancementType.visibilityEnhancement:
                            if (data != null)
                            {
                                bool settingMode = data.settingMode;

                                // Example: with `_prevState` 0, `_prevSpeed` 1 and `settingMode`
                                // true, the full `SetVisibilityEnhancement` runs. If `settingMode`
                                // is false, or either field is 2 or more, only the parameters are
                                // stored with `SetVisibilityEnhancementParam`.
                                if (_prevState <= 1 &&
                                    _prevSpeed <= 1 && settingMode != false)
                                {
                                    uiaImageArea.SetVisibilityEnhancement(data);
                                }
                                else
                                {
                                    uiaImageArea.SetVisibilityEnhancementParam(data);
                                }

                                // 遮蔽対応起動時クロッピング有効化
                                if (SettingData.Instance.ImageDisplayMethod != SettingData.ImageDisplayMethodType.DotByDot
                                    && iAreaMode >= 0
                                    && iSelectArea >= 0
                                    && FullAreaNoToChildLayoutNo((ImageAreaUC.AreaModeType)iAreaMode, iSelectArea) != -1)
                                {
                                    // Cropping is turned on only when the display method is not
                                    // `DotByDot`, both copied values are 0 or more, and the area
                                    // maps to a child layout number other than -1.
                                    uiaImageArea.CheckSelectedAreaCroppingEnable(true, _selectCameraID);
                                }
                            }
                            break;

                        case SvVisibleEnhancementNtyData.EnhancementType.visibilityEnhancementClear:
                            if (data != null)
                            {
                                bool settingMode = data.settingMode;

                                if (_prevState <= 1 &&
                                    _prevSpeed <= 1 && settingMode != false)
                                {
                                    // Same rule as the enable case: a full clear when both fields
                                    // are at most 1 and `settingMode` is true, otherwise only the
                                    // stored state is cleared.
                                    uiaImageArea.ClearVisibilityEnhancement(true);
                                }
                                else
                                {
                                    uiaImageArea.SetVisibilityEnhancementClear();
                                }

                                // 遮蔽対応終了時クロッピング無効化
                                if (SettingData.Instance.ImageDisplayMethod != SettingData.ImageDisplayMethodType.DotByDot
                                    && iAreaMode >= 0
                                    && iSelectArea >= 0
                                    && FullAreaNoToChildLayoutNo((ImageAreaUC.AreaModeType)iAreaMode, iSelectArea) != -1)
                                {
                                    // Uses the same four conditions as the enable branch, so
                                    // cropping is turned off only for an area that could have had
                                    // it turned on.
                                    uiaImageArea.CheckSelectedAreaCroppingEnable(false, _selectCameraID);
                                }
                            }
                            break;

                        case SvVisibleEnhancementNtyData.EnhancementType.maskArea:
                            if (data != null)
                            {
                                // The start and end ratios are taken as integer coordinates and
                                // are not checked or ordered, so start may lie after end.
                                Point startPos = new Point(data.startRatioX, data.startRatioY);
                                Point endPos = new Point(data.endRatioX, data.endRatioY);
                                bool settingMode = data.settingMode;

                                // The mask follows the same apply-versus-store rule:
                                // `SetVisibilityEnhancementMaskArea` draws it, and `SetMaskParam`
                                // only records the two points.
                                if (_prevState <= 1 &&
                                    _prevSpeed <= 1 && settingMode != false)
                                {
                                    uiaImageArea.SetVisibilityEnhancementMaskArea(startPos, endPos);
                                }
                                else
                                {
                                    uiaImageArea.SetMaskParam(startPos, endPos);
                                }
                            }
                            break;

                        case SvVisibleEnhancementNtyData.EnhancementType.maskAreaClear:
                            if (data != null)
                            {
                                bool settingMode = data.settingMode;

                                if (_prevState <= 1 &&
                                    _prevSpeed <= 1 && settingMode != false)
                                {
                                    // The full mask clear runs only under the same
                                    // `_prevState`/`_prevSpeed`/`settingMode` rule; otherwise
                                    // `SetMaskClear` resets only the stored mask.
                                    uiaImageArea.ClearVisibilityEnhancementMaskArea();
                                }
                                else
                                {
                                    uiaImageArea.SetMaskClear();
                                }
                            }
                            break;

                        case SvVisibleEnhancementNtyData.EnhancementType.VisibilityEnhancementText:
                            if (data != null)
                            {
                                bool bDisp = data.textDisp;
                                int iPos = data.pos;
                                // The shown text is the localized
                                // `COM_MSG_VISIBILITY_ENHANCEMENT_TEXT` string, drawn in this
                                // form's current font name at position `pos` when `textDisp` is
                                // true.
                                uiaImageArea.SetVisibilityEnhancementText(bDisp, iPos,
                                    LocRM.GetString("COM_MSG_VISIBILITY_ENHANCEMENT_TEXT"),
                                    this.Font.Name);
                            }
                            break;

                        case SvVisibleEnhancementNtyData.EnhancementType.CameraText:
                            if (data != null)
                            {
                                // The three camera text properties are set in turn, whatever
                                // `settingMode` and the `_prevState`/`_prevSpeed` values are.
                                uiaImageArea.CameraTextVisible = data.textDisp;
                                uiaImageArea.CameraTextSize = data.fontSize;
                                uiaImageArea.CameraTextPosition = (ImageAreaUC.CameraTextPositionType)data.pos;
                            }
                            break;
                    }

                    APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");

                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvVisibleEnhancementNtyEvent()" + ex.Message);
                }
            }));

        }
        #endregion//遮蔽対応を受信

        #region 画像送信の開始／停止を受信
        /// <summary>
        /// Starts or stops image sending on the UI thread; any send type other than `Start` or
        /// `Stop` is only logged.
        /// </summary>
        public void SvImageSendNtyEvent(SvImageSendNtyData.SendType type)
        {
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {
                APLog.RnoteOverLIVEIP();
                try
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvImageSendNtyEvent() ");
                    APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                    switch (type)
                    {
                        case SvImageSendNtyData.SendType.Start:
                            uiaImageArea.StartSendImage();
                            break;

                        case SvImageSendNtyData.SendType.Stop:
                            uiaImageArea.StopSendImage();
                            break;
                    }

                    APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException ex)
                {
                    APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                    APLog.Close();
                    Environment.Exit(0);
                }
                catch (Exception ex)
                {
                    APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvImageSendNtyEvent()" + ex.Message);
                }
            }));

        }
        #endregion//画像送信の開始／停止を受信

        #region 歪み補正の有無を取得
        /// <summary>
        /// Answers on the calling thread whether distortion correction is enabled for a given area.
        /// `result` is true only when the area maps to a decode number; otherwise `getDisioration`
        /// is left at its default.
        /// </summary>
        public SvDistortionCorrectionReqDataRes SvDistortionCorrectionReqEvent(SvDistortionCorrectionReqData data)
        {
            APLog.RnoteOverLIVEIP();
            SvDistortionCorrectionReqDataRes ret = new SvDistortionCorrectionReqDataRes();
            // Starts false, so a null request, a state other than 10, an unmapped area or a caught
            // exception all return false.
            ret.result = false;
            try
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvDistortionCorrectionReqEvent() ");
                APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // Unlike the audio handlers, this request is honoured only for `_LiveMonitorIdx`
                // 10. The value 11 returns `result` false.
                if (_LiveMonitorIdx == 10)
                {
                    if (data != null)
                    {
                        ImageAreaUC.AreaModeType areaMode = (ImageAreaUC.AreaModeType)data.areaMode;
                        int areaNo = data.selectArea;
                        // Maps the full-screen area number in the given area mode to a decode
                        // layout number; -1 means the area is not part of the current child
                        // layout.
                        int decodeNo = this.FullAreaNoToChildLayoutNo(areaMode, areaNo);
                        if (decodeNo != -1)
                        {
                            ret.getDisioration = uiaImageArea.GetDistortionCorrectionEnable(decodeNo);
                            ret.result = true;
                        }
                        else
                        {
                            ret.result = false;
                        }
                    }
                }

                APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }

            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvDistortionCorrectionReqEvent()" + ex.Message);
            }
            return ret;
        }

        #endregion//「歪み補正の有無を取得」受信

        #region SDバックアップ実行要求を受信
        /// <summary>
        /// Runs an SD backup for the currently selected position on the calling thread, only while
        /// a frame is selected.
        /// </summary>
        public void SvSdBackupNtyEvent(SvSdBackupNtyData data)
        {
            //[高負荷時の無応答対策]RnoteOverLIVEIPを追加
            APLog.RnoteOverLIVEIP();
            try
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.DEBUG, "[WCF] SvSdBackupNtyEvent() ");
                APLog.Print(APLog.LOG_T_WCF_IN, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " START");

                // With no frame selected the request is ignored, and `data` is never read.
                if (this.uiaImageArea.SelectFrame)
                {
                    // Only the values 0 and 1 trigger a backup; any other value, such as 2, does
                    // nothing.
                    if (data.val == 0)
                    {
                        //クエリなしのSDバックアップ
                        uiaImageArea.SdBackup(uiaImageArea.SelectPositon);
                    }
                    else if (data.val == 1)
                    {
                        //録画の有無を確認してSDバックアップ
                        uiaImageArea.HasQuerySdBackup(uiaImageArea.SelectPositon);
                    }
                }
                APLog.Print(APLog.LOG_T_WCF_OUT, APLog.LogLevel.DEBUG, System.Reflection.MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException ex)
            {
                APLog.PrintEx(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + ex.ToString());
                APLog.Close();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                APLog.Print(APLog.LOG_ID_TRACE, APLog.LogLevel.ERROR, "[WCF] SvSdBackupNtyEvent()" + ex.Message);
            }
        }

        #endregion//SDバックアップ実行要求を受信

        #endregion
    }
}
