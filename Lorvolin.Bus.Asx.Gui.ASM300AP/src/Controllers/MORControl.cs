/*
 * Switches PC-MOR display on or off and keeps the operation screen consistent with it. It notifies
 * the live-IP server through LiveIP_Assist.WcfCtl, forces the area layout when needed, enables or
 * disables full-screen controls and ends or releases the plugin-menu exclusion control. It also
 * decides when the PC-MOR menu entry is shown, caches the server's PC-MOR judgement, restores the
 * live view when the PC-MOR frame editor returns, and locks the main window while that editor is
 * open. All methods read and write the shared OperationContentData in _G and the owning
 * OperationContent in _owner. The constructor and then Init must run before any server call,
 * because LiveIP_Assist is only set in Init.
 */
using System;
using System.Windows;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants;
using Lorvolin.Bus.Asx.Gui.ASM300AP.ExclusionControl;
using Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using static Lorvolin.Bus.Asx.FW.Common.ConstantManager;
using static Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants.RegistryAssistant;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvCroppingNtyData;
using static Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data.SvHddCommandNtyData;
using static Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC;

// ReSharper disable once CheckNamespace
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
	public class MORControl : WcfCall
	{
		/// <summary>
		/// Shared operation state supplied by the owner. Every method here reads or updates its
		/// PC-MOR, area-mode and play-state fields.
		/// </summary>
		private OperationContentData _G;

		/// <summary>
		/// The base WcfCall receives nulls here. The owner and the WCF objects come from these
		/// arguments and from Init. Keys 0, 1 and 2 of _morErrorMessageDisplayEnable start as
		/// false.
		/// </summary>
		public MORControl(object owner, object operationContentData) : base(null, null, null)
        {
            _owner = (OperationContent)owner;
            _G = (OperationContentData)operationContentData;

            _G._morErrorMessageDisplayEnable.Add(0, false);
            _G._morErrorMessageDisplayEnable.Add(1, false);
            _G._morErrorMessageDisplayEnable.Add(2, false);
        }

        /// <summary>
        /// Replaces the owner and the assist object. ClientWcfCtlDic becomes null when
        /// liveIP_Assist is null, and every later null-conditional WCF call is then skipped.
        /// </summary>
        public void Init(object owner, LiveIpProcessAssistant liveIP_Assist, bool reboot)
		{
			APLog.Print("TRACE", APLog.LogLevel.Debug, "CameraControl.Init");

			_owner = (OperationContent)owner;
			LiveIP_Assist = liveIP_Assist;
			ClientWcfCtlDic = liveIP_Assist?.WcfCtl;
		}
	    #region PC-MORスイッチ状態変更時制御
        /// <summary>
        /// PC-MOR画像をライカイブ画面と出力画面に出力させる
        /// </summary>
        /// <param name="sw"></param>
        public void mnuPCMOR_CheckedChanged(bool sw)
        {
            // Becomes true once this method has handed off or deliberately skipped the exclusion
            // hand-off. Both branches set it on normal completion, so the release in finally runs
            // only if an exception escapes first.
            bool isCancelDirectCtrl = false;

            try
            {
                APLog.Print("OperationContent", APLog.LogLevel.Debug,
                    "mnuPCMOR_CheckedChanged() : Checked" + sw);
                // Stored before any notification so that later code sees the new switch state.
                _G._pcMorCheckFlag = sw;

                // Null when the owner is not hosted in a MasterWindow; the flyout button updates
                // below check for that case.
                var masterWindow = Window.GetWindow(_owner) as MasterWindow;
                if (_G._pcMorCheckFlag)
                {
                    //PC-MORメニューの画面切り替えチェック
                    if (PCMORComponent.Instance.PcMorMaxScreen <
                        _owner.displayControl.AreaModeToScreenCnt(_G._areaMode))
                    {
                        // Example: with PcMorMaxScreen 4 and a nine-screen area mode, the layout
                        // is forced to four areas. Setting the flag here also skips
                        // EndExclusionCtlNty further down, and the finally block does not release
                        // either.
                        isCancelDirectCtrl = true;
                        //4ch表示に強制変更
                        _owner.displayControl.mnuStrokesSwitch(AreaModeType.FourArea,
                            ConstantManager.CallControls.DisplayControl, true, false);
                        // Reports the forced layout change with ComCtlPluginMenu as the caller.
                        _owner.displayControl.imageArea_AreaModeChange(_G._areaMode,
                            ConstantManager.CallControls.ComCtlPluginMenu);
                        // The HDD command-mode notification is sent unless playback is stopped
                        // while the selected area's equipment type is 1.
                        if (_G.PlayState != PlayStateType.Stop
                            || _G._areaInfo[_G._selectArea].imageInfo.equipmentType != 1)
                        {
                            //HDDコマンドを取得に送信
                            SvHddCommandNtyData lParam = new SvHddCommandNtyData {IParam = IntPtr.Zero};
                            // IParam is IntPtr.Zero, so no payload accompanies the command.
                            LiveIP_Assist?.WcfCtl?.HddCommandNty(CommandType.SendCommandMode, lParam.IParam);
                        }
                    }

                    // ［再生モード］は再生状態に関わらず通常再生にする
                    if (_G.PlayState != PlayStateType.Stop
                        && _G._playMode == 2 ||
                        _G._playMode == 3 ||
                        _G._playMode == 4)
                    {
                        //通常再生
                        SvHddCommandNtyData lParam = new SvHddCommandNtyData {IParam = IntPtr.Zero};
                        // Because && binds before ||, this runs when playback is not stopped in
                        // play mode 2, or in play mode 3 or 4 whatever the play state.
                        LiveIP_Assist?.WcfCtl?.HddCommandNty(CommandType.SdPlayModeNormalControl, lParam.IParam);
                    }

                    //PC-MOR設定 ON
                    SvMorPcNtyData lMorPcParam = new SvMorPcNtyData {pcMorFlag = true};
                    // Tells the server that PC-MOR is on.
                    LiveIP_Assist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.MorPcInfo, lMorPcParam);

                    // Full screen is disabled in both the toolbar and the flyout while PC-MOR is
                    // on; the off branch enables both again.
                    _owner.ToolbarFullScreen.IsEnabled = false;

                    if (masterWindow != null)
                    {
                        masterWindow.menuFlyout.FullScreenButton.IsEnabled = false;
                    }

                    CommonControlEvent.OperationLogWriterLap(
                        "OPE_LOG_PC_MOR_ON", false, false, false, _owner._commonData);

                    if (!isCancelDirectCtrl)
                    {
                        isCancelDirectCtrl = true;
                        // The flag is set before this call so that the finally block does not also
                        // release the exclusion.
                        LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.ComCtlPluginMenu);
                    }
                }
                else
                {
                    // Off branch: tells the server that PC-MOR is off.
                    SvMorPcNtyData lParam = new SvMorPcNtyData {pcMorFlag = false};
                    LiveIP_Assist?.WcfCtl?.MorPcNty(SvMorPcNtyData.MorPcType.MorPcInfo, lParam);

                    // For any display method other than dot-by-dot, a cropping state of "0" is
                    // sent for the current area mode and selected area.
                    if (RegistryAssistant.Instance.ImageDisplayMethod != ImageDisplayMethodType.DotByDot)
                    {
                        SvCroppingNtyData lSvCroppingParam = new SvCroppingNtyData {msgdata = "0" };
                        LiveIP_Assist?.WcfCtl?.CroppingNty(CroppingAreaType.CroppingStateAtR, lSvCroppingParam.msgdata, (int)_G._areaMode, _G._selectArea);
                    }

                    _owner.ToolbarFullScreen.IsEnabled = true;

                    if (masterWindow != null)
                    {
                        masterWindow.menuFlyout.FullScreenButton.IsEnabled = true;
                    }
                                        
                    CommonControlEvent.OperationLogWriterLap(
                "OPE_LOG_PC_MOR_OFF", false, false, false, _owner._commonData);

                    isCancelDirectCtrl = true;
                    // The off branch always ends the exclusion here.
                    LiveIP_Assist?.WcfCtl?.EndExclusionCtlNty(ConstantManager.CallControls.ComCtlPluginMenu);
                }

            }
            finally
            {
                //例外が発生した場合は、待ち受け状態（NEUTRAL状態）に戻す

                if (!isCancelDirectCtrl)
                {
                    // Returns the plugin menu to its neutral exclusion state after an exception.
                    ExclusionControlManage.Instance.ReleaseExclusionControl(
                        ConstantManager.CallControls.ComCtlPluginMenu, _owner);

                }
            }
        }

        #endregion

        #region PC-MORメニューのEnable属性制御
        /// <summary>
        /// PC-MOR状態から各コントロールのEnable属性を設定する
        /// </summary>
        /// <param name="pcMorState"></param>
        public void SetControlEnableFromPCMORState(int pcMorState)
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug,
                "SetPCMORMenuEnable() PC-MOR State：" + pcMorState);

            // -1 only re-raises the area number with -1. Values 0 and 1 disable cropping, fisheye
            // and, when that option is licensed, visibility enhancement. Any other value changes
            // nothing. Nothing in this method re-enables those controls.
            switch (pcMorState)
            {
                case -1:
                    //設定なし
                    _owner.displayControl.ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea, ConstantManager.CallControls.DisplayControl, -1);
                    break;
                case 0:
                case 1:
                    //	ファイルメニュー「画像の切り出し」ボタンを無効
                    _owner.ToolbarCropping01.IsEnabled = false;
                    _owner.ToolbarCropping05.IsEnabled = false;
                    _owner.ToolbarFishEyeButton.IsEnabled = false;
                    if (FW.Common.ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction
                            .VISIBILITY_ENHANCEMENT))
                    {
                        _owner.commonControl.ChangeEnhancementEnable(false, _G._areaMode, _G._selectArea);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// PC-MORメニューのEnable属性設定処理
        /// </summary>
        public void SetPCMORMenuEnable()
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug, "SetPCMORMenuEnable()");

            // Without the PC_MOR license option or the "pcMor" command permission, the menu's
            // visibility is left as it was.
            if (FW.Common.ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.PC_MOR) &&
                PermissionController.Instance.QueryCommandCategory("pcMor"))
            {

                // Shown only if the screen count fits PcMorMaxScreen, fisheye mode is 0, cropping
                // mode is -1 and visibility enhancement was not last sent as on. Example: with a
                // limit of 4, a four-screen mode shows it and a nine-screen mode collapses it.
                if (_owner.displayControl.AreaModeToScreenCnt(_G._areaMode) <=
                    PCMORComponent.Instance.PcMorMaxScreen && _G._fishEyeMode == 0
                    && _owner._commonData._judgeCroppingMode == -1
                    && !FW.Equipments.VisibilityEnhancementDataManager.Instance.PrevSendVisibilityEnhancementMode)
                {
                    (Application.Current.MainWindow as MasterWindow).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.Visibility = Visibility.Visible;
                    (Application.Current.MainWindow as MasterWindow).menuFlyout.OpeViewSettingFlyout.MorText.Visibility = Visibility.Visible;                    
                }
                else
                {
                    (Application.Current.MainWindow as MasterWindow).menuFlyout.OpeViewSettingFlyout.DisplayMorFrame.Visibility = Visibility.Collapsed;
                    (Application.Current.MainWindow as MasterWindow).menuFlyout.OpeViewSettingFlyout.MorText.Visibility = Visibility.Collapsed;
                }
            }
        }

       
        /// <summary>
        /// PC-MOR画面表示有無の判定を行います。
        /// </summary>
        /// <returns>
        /// true  : 表示する
        /// false : 表示しない
        /// </returns>
        public bool JudgeAllLiveIPPCMORMode()
        {
            APLog.Print("MainForm", APLog.LogLevel.Debug, "JudgeAllLiveIPPCMORMode()");

            // Full Screenウィンドウの場合は、サーバへ問い合わせが行えないため
            // 以前の値を利用する
            if (!_G._flgFullScreenForm)
            {
                // Called without null-conditionals, so Init must already have supplied an assist
                // object with a WcfCtl. The result is cached so that the full-screen window can
                // reuse it.
                bool result = LiveIP_Assist.WcfCtl.JudgePcMorModeReq();

                _G._judgePcMorMode = result;
            }

            return _G._judgePcMorMode;
        }
        #endregion

        #region PC-MOR枠設定画面(PcMorRectEditForm)との連携

        /// <summary>
        /// PCMOR設定画面 ⇒ メインフォーム呼び出し処理
        /// </summary>
        public void ReturnMainFormFromPcMorRectEditForm()
        {
            //PC-MOR登録終了スプラッシュ非表示
            _owner.MORGrid.Visibility = Visibility.Collapsed;
            // Saved because the live and area-mode calls below can change PrevAreaMode; it is
            // written back at the end.
            var prev = _owner.displayControl.PrevAreaMode;
            // A nonzero camera id from the editor puts that camera back live in the selected area,
            // using its equipment and camera details.
            if (_owner.PcMorRectEditControl.CameraId != 0)
            {
                _owner.commonControl.SetDisplaySdPlayMode(SdSearchStatus.None);
                var eqId = DisplayControl.GetEquipmentID(_owner.PcMorRectEditControl.CameraId);
                var equipmentInfo = _owner.displayControl.getEquipmentModelInfo(eqId);
                CameraModel cameraInfo = new CameraModel();
                // Fills cameraInfo by reference with the camera's id and name.
                ASDBRemoteObjectWrapper.GetCameraInfo(_owner.PcMorRectEditControl.CameraId, ref cameraInfo);
                var chNum = DisplayControl.GetCameraCh(_owner.PcMorRectEditControl.CameraId);
                var camId = cameraInfo.CameraId;
                var camIdx = chNum;
                var eqIdx = equipmentInfo.EquipmentId;
                var eqLabel = equipmentInfo.EquipmentName;

                var eqType = equipmentInfo.EquipmentType;
                var camLabel = cameraInfo.CameraName;

                _owner.displayControl.EquipmentsLive(camId, camIdx, eqIdx, eqLabel, eqType, camLabel, ConstantManager.CallControls.DisplayControl);
                _owner.displayControl.imageArea_AreaClick();
                _owner.displayControl.imageArea_AreaModeChange(_G._areaMode
                    , ConstantManager.CallControls.DisplayControl);
            }
            // Runs whether or not a camera was restored, followed by a resize of the live main
            // form.
            _owner.displayControl.ChangeRaiseNumberOfArea(_G._areaMode, _G._selectArea, ConstantManager.CallControls.DisplayControl, -1);

            _owner.displayControl.liveMainFormIP_resize();
            _owner.displayControl.PrevAreaMode = prev;
        }

        /// <summary>
        /// PCMOR枠設定画面表示時のMainForm状態制御処理
        /// </summary>
        /// <param name="morEnable">
        /// PC-MOR枠登録可能：true
        /// PC-MOR枠登録不可(表示のみ可)：false
        /// </param>
        public void SetMORRRectEditMonitorMode(bool morEnable)
        {
            APLog.Print("MainForm", APLog.LogLevel.Warn, "SetMORRRectEditMonitorMode() enable = " + morEnable);

            // The same flag drives the menu panel, the toolbar, the control panel and five
            // MasterWindow navigation buttons. false leaves them disabled while the editor is
            // display-only.
            _owner.MenuPanelGrid.IsEnabled = morEnable;
            _owner.ToolBarGrid.IsEnabled = morEnable;

            // パネルモニタ画面コントロールの有効無効制御
            _owner.ControlPanelArea.IsEnabled = morEnable;

            ((MasterWindow)System.Windows.Application.Current.MainWindow).MenuButton.IsEnabled = morEnable;
            ((MasterWindow)System.Windows.Application.Current.MainWindow).LiveButton.IsEnabled = morEnable;
            ((MasterWindow)System.Windows.Application.Current.MainWindow).MapButton.IsEnabled = morEnable;
            ((MasterWindow)System.Windows.Application.Current.MainWindow).SearchButton.IsEnabled = morEnable;
            ((MasterWindow)System.Windows.Application.Current.MainWindow).SettingButton.IsEnabled = morEnable;

            // Only when locking, and only with the visibility-enhancement option licensed, are any
            // open enhancement windows closed.
            if (!morEnable &&
                FW.Common.ConstantManager.OptionList.Contains(LicenceKeyManage.OptionFunction.VISIBILITY_ENHANCEMENT))
            {
                if (_owner.visibilityEnhancementControl != null 
                    && _owner.visibilityEnhancementControl._ieSelectForm != null)
                {
                    // The Closed handler is detached before Close so that closing here does not
                    // run it.
                    _owner.visibilityEnhancementControl.Closed -= _owner.visibilityEnhancementControl.VisibilityEnhancementSelect_Closed;
                    _owner.visibilityEnhancementControl.Close();
                    // Once this is null, the second check fails, so after the select form is
                    // closed the _ieForm branch does not run.
                    _owner.visibilityEnhancementControl = null;
                }

                if (_owner.visibilityEnhancementControl != null 
                    && _owner.visibilityEnhancementControl._ieForm != null)
                {
                    // Same pattern for the enhancement form: detach the handler, close the form,
                    // then clear the reference.
                    _owner.visibilityEnhancementControl._ieForm.Closed -= _owner.visibilityEnhancementControl.VisibilityEnhancement_Closed;
                    _owner.visibilityEnhancementControl._ieForm.Close();
                    _owner.visibilityEnhancementControl._ieForm = null;
                }
            }


        }
        #endregion

    }
}
