/*
 * Receives camera and area notifications from a server channel, logged under a WCF tag, and turns
 * each one into an operation on the image area control uiaImageArea. Most handlers follow one
 * path: read areaMode and selectArea from the payload, reject negative values, map the pair to a
 * child layout number with FullAreaNoToChildLayoutNo, stop on -1, then choose an operation by the
 * notification type. Six handlers do their work on the calling thread, while
 * SvDirectFirstPlayNtyEvent, SvCtrlerPantiltNtyEvent and SvStopAreaNtyEvent queue it onto the
 * form's UI thread with BeginInvoke and return at once. Each handler logs and swallows ordinary
 * exceptions, but an OutOfMemoryException closes the log and ends the whole process. The area
 * selection handler is the one that changes m_focusProc and the SelectFrame state of the image
 * area.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.RemoteObjects;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.Gui.MainAPRemote;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using System;
using System.Reflection;
using System.Windows.Forms;
using static Lorvolin.Bus.Asx.FW.Common.LicenceKeyManage;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCamActiveClearSightNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCamAutoBackForcusNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCamCompensationNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCamPrivacyModeNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCamSuperdynamicNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCtrlerPantiltNtyData;


namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
	/// <summary>
	/// LiveMonitorポップアップクラス
	/// </summary>
	public partial class LiveMainFormIP : Form
    {
        #region 非同期通知

        /// <summary>
        /// Camプライバシーモード通知コールバック
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void SvCamPrivacyModeNtyEvent(PrivacyModeType type, SvCamPrivacyModeNtyData data)
        {
            // Runs first and outside the try block, so it happens for every notification, even one
            // whose payload later throws.
            APLog.RnoteOverLIVEIP();
            try
            {

	            // A fixed TRACE line and a START line keyed by the method name; each normal exit
	            // below writes a matching END line, so the trace stays paired.
	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCamPrivacyModeNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // areaMode arrives as a number and is cast to AreaModeType with no range check
	            // beyond the sign test below; a null data throws here, and the generic catch at
	            // the bottom logs it.
	            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
	            var ichLayerNo = data.selectArea;                                     //選択No

	            // 引数のチェック
	            if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
	            {
		            // Negative values are rejected: areaMode -1 casts to an AreaModeType whose int
		            // value is -1, fails the check and ends here, while areaMode 2 with selectArea
		            // 0 passes on to the layout mapping. END is still logged on this early exit.
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // 子プロセスレイアウト顔検知No取得
	            var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

	            // 子プロセスレイアウト顔検知Noチェック
	            if (iChildLayoutNo == -1)
	            {
		            // -1 is the value FullAreaNoToChildLayoutNo is checked against as "no layout
		            // number"; such notifications are dropped with an END line and no camera call.
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // Only the on and off values act; any other PrivacyModeType passes through the
	            // switch with no operation and still logs END.
	            switch (type)
	            {
		            case PrivacyModeType.PrivacyModeOn:
			            uiaImageArea.OperatesCameraPrivacyModeOn(iChildLayoutNo);
			            break;

		            case PrivacyModeType.PrivacyModeOff:
			            uiaImageArea.OperatesCameraPrivacyModeOff(iChildLayoutNo);
			            break;
	            }

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                // Out of memory is treated as fatal: the full exception text is written with
                // PrintEx, the log is closed before exiting, and Environment.Exit(0) ends the
                // process with exit code 0 instead of letting the exception reach the sender.
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                // Any other exception is logged with its message only and swallowed, so the sender
                // sees a normal return; no END line is written on this path.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamPrivacyModeNtyEvent()" + err.Message);
            }
        }

        /// <summary>
        /// Area選択通知コールバック
        /// </summary>
        /// <param name="data"></param>
        public void SvAreaSelectNtyEvent(SvAreaSelectNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            { 
	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvAreaSelectNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // Unlike the camera handlers, this one checks for a null payload; a null skips all
	            // selection work but still logs START and END.
	            if (data != null)
	            {
		            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
		            var ichLayerNo = data.selectArea;                                     //選択No

		            // 他プロセスの場合
		            if (data.procIdx != _LiveMonitorIPIdx)
		            {
			            // procIdx differs from this form's _LiveMonitorIPIdx, so the selection
			            // belongs to another process and this form clears its focus flag; after
			            // the frame reset below, the incoming area is framed with
			            // AroundFrameInfoSet, and when that returns -1 the around-frame is cleared
			            // with SetAroundFrame(-1, -1, 0, false, 0).
			            m_focusProc = false; //#106503対応(WEB表示からCamera表示へ手動切換→数秒後に画像がバックする現象)

			            // If this form still has a selected frame, pan-tilt standby is turned off
			            // first and only then is SelectFrame cleared.
			            if (this.uiaImageArea.SelectFrame)
			            {
				            this.uiaImageArea.Asr500PanTiltStandbyOff();
				            this.uiaImageArea.SelectFrame = false;

				            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "LiveMainFormIP.WndProc.WMP_MAIN_P_AREA_SELECT(selectframe=false)");
			            }

			            // 引数にてフレームを選択する
			            if (this.AroundFrameInfoSet(vFullAreaNo, ichLayerNo, 0, true, 0) == -1)
			            {
				            // FullAreaが引数のとき、false、0、0を設定する
				            this.uiaImageArea.SetAroundFrame(-1, -1, 0, false, 0);
			            }
		            }
		            // 自プロセスの場合
		            else
		            {
			            // The selection is this form's own, so it takes focus and clears the
			            // around-frame with the same -1, -1, 0, false, 0 arguments used for the
			            // failure case above.
			            m_focusProc = true; //#106503対応(WEB表示からCamera表示へ手動切換→数秒後に画像がバックする現象)

			            this.uiaImageArea.SetAroundFrame(-1, -1, 0, false, 0);
		            }

		            // When the face cropping option is enabled, the learning status of the camera
		            // at the current selection is sent back to the main application; this runs
		            // after either branch above.
		            if ( ConstantManager.OptionList.Contains( OptionFunction.AsxFaceCroppingIP ) == true )
                    {
						IVideoActiveX olivie; 
						// CheckCroppingAreaEnable hands back the video control for SelectPositon
						// through its out parameter; nothing is sent when it comes back null.
						uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPositon , out olivie );
                        if ( olivie != null )
                        {
							// The reply carries 9 as its first argument, the control's
							// PCMORLearnStat as its second, and 0 and null in the remaining two.
							var oReturnInfo = new Logic.Equipments.ReturnInfo(9,
                                    olivie.PCMORLearnStat,
                                    0,
                                    null);
						    // The reply is sent only when a MainAPRemoteObject client is
						    // registered with RemoteObjectManager; otherwise it is dropped without
						    // any log line.
						    if (RemoteObjectManager.Instance.CheckRemoteObjectClient("MainAPRemoteObject"))
						    {
                                MainAPRemoteObjectWrapper.NotifyMessageReturn(
                                    (MainAPRemoteObject)RemoteObjectManager.Instance.GetRemoteObjectClient("MainAPRemoteObject"),
                                    oReturnInfo);
                            }
                        }
                    }
				}

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                // Failures from the frame calls or the remote notification end here and are not
                // rethrown.
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvAreaSelectNtyEvent()" + err.Message);
            }
        }


        /// <summary>
        /// CameraAutoBackFocus通知コールバック
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SvCamAutoBackForcusNtyEvent(SvCamAutoBackForcusNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {

	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCamAutoBackForcusNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // Same area check and layout mapping as the privacy handler, but with no type
	            // switch: every accepted notification triggers exactly one auto back focus
	            // operation.
	            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
	            var ichLayerNo = data.selectArea;                                     //選択No

	            // 引数のチェック
	            if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
	            {
		            // Negative areaMode or selectArea ends the call here with only START and END
		            // logged.
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // 子プロセスレイアウト顔検知No取得
	            var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

	            // 子プロセスレイアウト顔検知Noチェック
	            if (iChildLayoutNo == -1)
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // CamAutoFocusコマンド呼出し
	            uiaImageArea.OperatesCameraAutoBackFocus(iChildLayoutNo);

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamAutoBackForcusNtyEvent()" + err.Message);
            }
        }

        /// <summary>
        /// AreaSCamActiveClearSight通知コールバック
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SvCamActiveClearSightNtyEvent(SvCamActiveClearSightNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
            
	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCamActiveClearSightNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // As in the auto back focus handler, a valid area always leads to one
	            // ActiveClearSight operation on the mapped layout number.
	            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
	            var ichLayerNo = data.selectArea;                                     //選択No

	            // 引数のチェック
	            if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // 子プロセスレイアウト顔検知No取得
	            var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

	            // 子プロセスレイアウト顔検知Noチェック
	            if (iChildLayoutNo == -1)
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            //CamActiveClearSightコマンド呼出し
	            uiaImageArea.OperatesCameraActiveClearSight(iChildLayoutNo);

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamActiveClearSightNtyEvent()" + err.Message);
            }
        }

        /// <summary>
        /// Camスーパーダイナミック通知コールバック
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void SvCamSuperdynamicNtyEvent(SuperdynamicType type, SvCamSuperdynamicNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCamSuperdynamicNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // Read without a null check; a null data throws here and is logged by the generic
	            // catch.
	            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
	            var ichLayerNo = data.selectArea;                                     //選択No

	            // 引数のチェック
	            if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // 子プロセスレイアウト顔検知No取得
	            var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

	            // 子プロセスレイアウト顔検知Noチェック
	            if (iChildLayoutNo == -1)
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // SuperdynamicON and SuperdynamicOFF map to separate calls; any other value does
	            // nothing.
	            switch (type)
	            {
		            case SuperdynamicType.SuperdynamicON:
			            uiaImageArea.OperatesCameraSuperDynamicON(iChildLayoutNo);
			            break;

		            case SuperdynamicType.SuperdynamicOFF:
			            uiaImageArea.OperatesCameraSuperDynamicOFF(iChildLayoutNo);
			            break;
	            }

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamSuperdynamicNtyEvent()" + err.Message);
            }
        }

        /// <summary>
        /// Cam逆光補正切替通知コールバック
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void SvCamCompensationNtyEvent(CompensationType type, SvCamCompensationNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            try
            {
	            APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCamCompensationNtyEvent() ");

	            APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

	            // The compensation value itself is read later from data.compensationValue in the
	            // switch, not here.
	            var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
	            var ichLayerNo = data.selectArea;                                     //選択No

	            // 引数のチェック
	            if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // 子プロセスレイアウト顔検知No取得
	            var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

	            // 子プロセスレイアウト顔検知Noチェック
	            if (iChildLayoutNo == -1)
	            {
		            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
		            return;
	            }

	            // compensationValue is passed on all three branches, including the off case.
	            switch (type)
	            {
		            case CompensationType.CompensationOn:
			            uiaImageArea.OperatesCameraCompensationOn(iChildLayoutNo, data.compensationValue);
			            break;

		            case CompensationType.CompensationOff:
			            uiaImageArea.OperatesCameraCompensationOff(iChildLayoutNo, data.compensationValue);
			            break;

		            // This case calls the value setter instead of an on or off operation.
		            case CompensationType.CompensationCorrectionNotify:
			            uiaImageArea.OperatesCameraSetCompensationValue(iChildLayoutNo, data.compensationValue);
			            break;
	            }

	            APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
            }
            catch (OutOfMemoryException oome)
            {
                APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                APLog.Close();
                System.Environment.Exit(0);
            }
            catch (Exception err)
            {
                APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvCamCompensationNtyEvent()" + err.Message);
            }
        }

        /// <summary>
        /// 他Live再生通知コールバック
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SvDirectFirstPlayNtyEvent(SvDirectFirstPlayNtyData data)
        {
            // Only this outer call runs on the sender's thread; BeginInvoke queues the lambda onto
            // the form's UI thread and returns at once, so exceptions inside are caught there and
            // never reach the sender. BeginInvoke itself sits outside any try block, so a form
            // without a window handle fails here.
            APLog.RnoteOverLIVEIP();
            this.BeginInvoke(new Action(() =>
            {

                // Called again inside the lambda, so it runs on both the sender's thread and the
                // UI thread.
                APLog.RnoteOverLIVEIP();
                try
                {

                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvDirectFirstPlayNtyEvent() ");

                    APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

                    // 子プロセスの場合は全エリアを停止して終了
                    if (_LiveMonitorIPIdx != 0)
                    {
                        // An instance whose _LiveMonitorIPIdx is not 0 stops every area and
                        // returns without calling DirectFastPlaySetting or logging END; only index
                        // 0 applies the play settings.
                        uiaImageArea.StopAllArea();
                        return;
                    }

                    if (data != null)
                    {
	                    // playFlags and directStep are applied only when a payload is present; a
	                    // null payload still logs END.
	                    DirectFastPlaySetting(data.playFlags, data.directStep);
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    System.Environment.Exit(0);
                }
                catch (Exception err)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvDirectFirstPlayNtyEvent()" + err.Message);
                }
            }));
        }

        /// <summary>
        /// Controllerパンチルト通知コールバック
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SvCtrlerPantiltNtyEvent(PantiltType type, SvCtrlerPantiltNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // The pan-tilt work runs later on the UI thread; START and END are logged there, after
            // this method has already returned to the sender.
            this.BeginInvoke(new Action(() =>
            {

                APLog.RnoteOverLIVEIP();
                try
                {

                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCtrlerPantiltNtyEvent() ");

                    APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

                    // The payload fields are read inside the queued lambda, when the UI thread
                    // runs it; a null data throws here and is logged by the catch below.
                    var vFullAreaNo = (AreaModeType)data.areaMode;                        //全画面No
                    var ichLayerNo = data.selectArea;                                     //選択No

                    // 引数のチェック
                    if (!((int)vFullAreaNo >= 0 && ichLayerNo >= 0))
                    {
                        // Returning here only ends the queued work, since the outer method has
                        // already returned.
                        APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
                        return;
                    }

                    // 子プロセスレイアウト顔検知No取得
                    var iChildLayoutNo = FullAreaNoToChildLayoutNo(vFullAreaNo, ichLayerNo);

                    // 子プロセスレイアウト顔検知Noチェック
                    if (iChildLayoutNo == -1)
                    {
                        APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
                        return;
                    }

                    switch (type)
                    {
	                    case PantiltType.START:
		                    // START passes pan, tilt, zoom and direct from the payload, while END
		                    // passes only the layout number.
		                    uiaImageArea.ControllerCameraPanTiltStart(iChildLayoutNo, data.pan, data.tilt, data.zoom, data.direct);
		                    break;

	                    case PantiltType.END:
		                    uiaImageArea.ControllerCameraPanTiltEnd(iChildLayoutNo);
		                    break;
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    System.Environment.Exit(0);
                }
                catch (Exception err)
                {
                    // This handler logs its failures at DETAIL level, where the other handlers use
                    // ERROR.
                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvCtrlerPantiltNtyEvent()" + err.Message);
                }
            }));
        }

        /// <summary>
        /// 停止エリア通知コールバック
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void SvStopAreaNtyEvent(SvStopAreaNtyData data)
        {
            APLog.RnoteOverLIVEIP();
            // Queued on the UI thread like the play and pan-tilt handlers; the outer method
            // returns before the area is stopped.
            this.BeginInvoke(new Action(() =>
            {

                APLog.RnoteOverLIVEIP();
                try
                {

                    APLog.Print("TRACE", APLog.LogLevel.DETAIL, "[WCF] SvStopAreaNtyEvent() ");

                    APLog.Print("WCF   ←", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " START");

                    if (data != null)
                    {
                        // Stops the area by equipment and camera id, with networkErrorInfo cast to
                        // NetworkErrorStatus and statusReset passed through. Afterwards the face
                        // frame is deleted only when the face matching option is enabled, the user
                        // holds face-operation permission and _LiveMonitorIdx is 10; that test
                        // uses _LiveMonitorIdx, a different field from the _LiveMonitorIPIdx used
                        // elsewhere in these handlers.
                        uiaImageArea.StopArea(data.equipmentId, data.cameraId, (NetworkErrorStatus)data.networkErrorInfo, data.statusReset);
                        // 顔一致個別ポップアップ対応
                        if (ConstantManager.OptionList.Contains(OptionFunction.AsxFaceMatchingIP) &&
                           FW.Account.PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_FACEOPERATION) &&
                           this._LiveMonitorIdx == 10)
                            this.uiaImageArea.DeleteFaceFrame();
                    }

                    APLog.Print("WCF   \u3000", APLog.LogLevel.DETAIL, MethodBase.GetCurrentMethod().Name + " END");
                }
                catch (OutOfMemoryException oome)
                {
                    APLog.PrintEx("TRACE", APLog.LogLevel.ERROR, "OutOfMemoryException発生の為、子プロセス終了 ex=" + oome.ToString());
                    APLog.Close();
                    System.Environment.Exit(0);
                }
                catch (Exception err)
                {
                    APLog.Print("TRACE", APLog.LogLevel.ERROR, "[WCF] SvStopAreaNtyEvent()" + err.Message);
                }
            }));
        }
        #endregion
    }
}
